/*
 * Adds port creation and setup to the packet protocol through one port field, m_pPort, which holds
 * a serial, USB or modem Comms. The first create call, or SerialSetup, builds that port and
 * registers Packet's EventHandler on it, so every completion the port reports feeds Packet's state
 * machine. Later create calls do nothing while any port exists, so the kind of port is fixed until
 * disposal clears it. The setup and modem members compare the exact runtime type of the port. With
 * no port, or a port of another kind, they leave it untouched and return -1, null or an empty
 * string.
 */
namespace CommsNET
{
	using System;
	using System.IO.Ports;
	using System.Runtime.InteropServices;
	using CommsNETPort;
	using CommsNETPort.Serial;

public class MMDevice: Packet
{
	/// <summary>
	/// Packet's Dispose does the work: it closes the port if it is open, disposes it and clears
	/// m_pPort.
	/// </summary>
	protected override void Dispose(Boolean disposing) {
		base.Dispose(disposing);
	}

	/*!
		\fn CommsNET.MMDevice::MMDevice()
	*/
	public MMDevice() {
		// If the try body throws, completed stays false and the finally disposes the Packet part,
		// so a half-built object still releases the buffers and port Packet holds.
		Boolean completed = false;
		try
		{
			// A null port means no kind has been chosen yet; the first create or SerialSetup call
			// decides it.
			m_pPort = null;
			completed = true;
		}
		finally
		{
			if (!completed) {
				base.Dispose(true);
			}
		}
	}

	/*!
		\fn CommsNET.MMDevice::SerialSetup(int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int readTimeout, int writeTimeout)
	*/
	public void SerialSetup(int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int readTimeout, int writeTimeout) {
		Comms ser;

		// A GetType match is exact, so a port of any other type makes this call do nothing at all.
		if ((m_pPort == null) || m_pPort.GetType() == typeof(Comms)) {
			if (m_pPort == null) {
				m_pPort = new Comms();
				// The handler is added only when the port is created here, so repeated setup calls
				// do not register it twice.
				m_pPort.AddHandler(EventHandler);
			}

			ser = (Comms) m_pPort;

			// The line settings are applied on every call, including when the port already
			// existed.
			ser.BaudRateProp = baudRate;
			ser.ParityProp = parity;
			ser.DataBitsProp = dataBits;
			ser.StopBitsProp = stopBits;
			ser.HandshakeProp = handshake;

			// Zero or a negative value leaves the port's current timeout as it was; the same holds
			// for the write timeout.
			if (readTimeout > 0) {
				ser.ReadTimeoutProp = readTimeout;
			}

			if (writeTimeout > 0) {
				ser.SendTimeoutProp = writeTimeout;
			}
		}
	}

	/*!
		\fn CommsNET.MMDevice::CreateSerialPort()
	*/
	public void CreateSerialPort() {
		// Returns without change if any port exists, even a USB or modem one.
		if (m_pPort == null) {
			m_pPort = new Comms();
			m_pPort.AddHandler(EventHandler);
		}
	}

	/*!
		\fn CommsNET.MMDevice::CreateUSBPort()
	*/
	public void CreateUSBPort() {
		if (m_pPort == null) {
			// Follows the same create-once rule as CreateSerialPort.
			m_pPort = new CommsNETPort.MMUSB.Comms();
			// The port's completions drive Packet's state machine.
			m_pPort.AddHandler(EventHandler);
		}
	}

	/*!
		\fn CommsNET.MMDevice::CreateModemPort()
	*/
	public void CreateModemPort() {
		if (m_pPort == null) {
			m_pPort = new CommsNETPort.Modem.Comms();
			m_pPort.AddHandler(EventHandler);
		}
	}

	/*!
		\fn CommsNET.MMDevice::ModemSetup(int readTimeout)
	*/
	public void ModemSetup(int readTimeout) {
		CommsNETPort.Modem.Comms modem;

		// A missing port or a non-modem port leaves the read timeout unchanged.
		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;
			modem.ReadTimeoutProp = readTimeout;
		}
	}

	/*!
		\fn CommsNET.MMDevice::ModemGetNumDevicesProp()
	*/
	public int ModemGetNumDevicesProp {
		get {
		CommsNETPort.Modem.Comms modem;
		// -1 is what callers get when there is no modem port.
		int ret = -1;

		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;
			ret = modem.GetNumDevicesProp;
		}

		return ret;
	
		}
	}

	/*!
		\fn CommsNET.MMDevice::ModemGetDescription(int deviceIndex)
	*/
	public String ModemGetDescription(int deviceIndex) {
		CommsNETPort.Modem.Comms modem;
		// Returns null, not an empty string, when there is no modem port.
		String str = null;

		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;
			str = modem.GetDeviceName(deviceIndex);
		}

		return str;
	}

	/*!
		\fn CommsNET.MMDevice::ModemDial(String strNumber)
	*/
	public void ModemDial(String strNumber) {
		CommsNETPort.Modem.Comms modem;

		// Without a modem port the number is ignored and nothing is dialled; m_async chooses
		// between the non-blocking and the blocking call.
		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;

			if (m_async) {
				modem.DialAsync(strNumber);
			} else { 
				modem.Dial(strNumber);
			}
		}
	}

	/*!
		\fn CommsNET.MMDevice::ModemAnswer()
	*/	
	public void ModemAnswer() {
		CommsNETPort.Modem.Comms modem;

		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;

			if (m_async) {
				modem.AutoAnswerAsync();
			} else {
				modem.AutoAnswer(10000);
			}
		}
	}

	/*!
		\fn CommsNET.MMDevice::ModemGetCallerID(int deviceIndex)
	*/
	public String ModemGetCallerID(int deviceIndex) {
		CommsNETPort.Modem.Comms modem;
		// Unlike ModemGetDescription, this returns String.Empty when there is no modem port.
		String ret = String.Empty;

		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;
			ret = modem.GetCallerIDInfo(deviceIndex);
		}

		return ret;
	}

	/*!
		\fn CommsNET.MMDevice::ModemGetDeviceProp()
	*/
	public int ModemGetDeviceProp {
		get {
		CommsNETPort.Modem.Comms modem;
		// -1 when there is no modem port.
		int ret = -1;

		if (m_pPort != null && m_pPort.GetType() == typeof(CommsNETPort.Modem.Comms)) {
			modem = (CommsNETPort.Modem.Comms) m_pPort;
			ret = modem.GetDeviceProp;
		}

		return ret;
	
		}
	}

	/*!
		\fn CommsNET.MMDevice::IsOpenProp()
	*/
	public Boolean IsOpenProp {
		// Marshals the Boolean as a single byte for unmanaged callers.
		[return:MarshalAs(UnmanagedType.U1)]
		get {
		return (m_pPort == null) ? false : m_pPort.IsOpen();
		}
	}

	/*!
		\fn CommsNET.MMDevice::SetRxTimeout(int val)
	*/
	public void SetRxTimeout(int val) {
		// USB, serial and modem ports all read with this timeout.
		if (m_pPort != null) {
			((CommsNETPort.LinePort) m_pPort).ReadTimeoutProp = val;
		}
	}

	/*!
		\fn CommsNET.MMDevice::FlushRx()
	*/
	public void FlushRx() {
		// Without a port there is nothing to flush; the packet state is left as it is.
		if (m_pPort != null) {
			m_pPort.FlushRx();
		}
	}
};
};
