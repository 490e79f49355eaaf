using System;

namespace CommsNET {
// What Packet.LogMsg hands to the log handlers: the message.
public class LogEventArgs : EventArgs
{
	public LogEventArgs(String msg) {
		Message = msg;
	}

	public String Message { get; private set; }
};
};
