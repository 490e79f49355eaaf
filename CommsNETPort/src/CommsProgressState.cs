namespace CommsNETPort
{
	// The states a port reports through FireEvent; the same list, in the same order, as
	// CommsNET.CommsState, since the number is all that is passed on.
	public enum CommsProgressState
	{
		cmsRxDone,
		cmsTxDone,
		cmsRxTimeout,
		cmsTxTimeout,
		cmsRxError,
		cmsTxError,
		cmsRxAbort,
		cmsTxAbort,
		cmsNotAvailable,
		cmsDisconnected,
		cmsDialing,
		cmsConnected,
		cmsListen,
		cmsIncomingCall,
		cmsInvalidOperation,
		cmsDeviceNotReady,
		cmsDeviceBusy
	}
}
