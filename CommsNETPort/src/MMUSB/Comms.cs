using System;

namespace CommsNETPort.MMUSB
{
	// The Micro I's own port. The device enumerates as a USB CDC serial port, and for CDC the
	// passed in path does not matter: the port opens the serial device that the MICROI_DEVICE
	// environment variable names (default /dev/ttyACM0).
	public class Comms : TtyPort
	{
		protected override string DevicePath(string strName)
		{
			return Environment.GetEnvironmentVariable("MICROI_DEVICE") ?? "/dev/ttyACM0";
		}
	}
}
