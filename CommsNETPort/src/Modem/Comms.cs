using System;
using System.Text;

namespace CommsNETPort.Modem
{
	// A modem on a serial line, driven by AT commands. The lines that hold modems are listed in
	// the COMMSNET_MODEMS environment variable, separated by ';' (e.g. /dev/ttyACM1;/dev/ttyS0);
	// Open takes the line's name. Dial reports cmsDialing, then cmsConnected, or cmsDisconnected
	// when the call fails; AutoAnswer reports cmsListen, cmsIncomingCall on each ring and
	// cmsConnected once the modem has answered. Both report cmsRxTimeout when the wait ends.
	public class Comms : TtyPort
	{
		private static readonly string[] RESULTS = { "OK", "CONNECT", "ERROR", "BUSY", "NO CARRIER", "NO DIALTONE", "NO ANSWER" };

		private string[] m_devices = (Environment.GetEnvironmentVariable("COMMSNET_MODEMS") ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		private int m_device = -1;
		private string m_callerID = String.Empty;

		public int GetNumDevicesProp
		{
			get { return m_devices.Length; }
		}

		public string GetDeviceName(int i)
		{
			return (i >= 0 && i < m_devices.Length) ? m_devices[i] : null;
		}

		// The index of the modem the port has open; -1 when none is.
		public int GetDeviceProp
		{
			get { return IsOpen() ? m_device : -1; }
		}

		// The number of the last incoming call on modem i (its "NMBR = " line).
		public string GetCallerIDInfo(int i)
		{
			return (i == m_device) ? m_callerID : String.Empty;
		}

		protected override string DevicePath(string strName)
		{
			m_device = Array.IndexOf(m_devices, strName);
			return strName;
		}

		public void Dial(string number)
		{
			Report(null, DialCall(null, number));
		}

		public void DialAsync(string number)
		{
			Queue(l => DialCall(l, number));
		}

		public void AutoAnswer(int timeoutMs)
		{
			Report(null, AnswerCall(null, timeoutMs));
		}

		public void AutoAnswerAsync()
		{
			Queue(l => AnswerCall(l, ReadTimeoutProp));
		}

		private int DialCall(Line line, string number)
		{
			Report(line, (int)CommsProgressState.cmsDialing);
			string result = Command(line, "ATD" + number);
			if (result == null)
				return (int)CommsProgressState.cmsRxTimeout;
			return (int)(result.StartsWith("CONNECT") ? CommsProgressState.cmsConnected : CommsProgressState.cmsDisconnected);
		}

		private int AnswerCall(Line line, int timeoutMs)
		{
			// Caller id on, then answer on the first ring.
			if (Command(line, "AT+VCID=1") != "OK" || Command(line, "ATS0=1") != "OK")
				return (int)CommsProgressState.cmsDeviceNotReady;
			Report(line, (int)CommsProgressState.cmsListen);
			DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			for (string s; (s = ReadLine(line, end)) != null; )
			{
				if (s == "RING")
					Report(line, (int)CommsProgressState.cmsIncomingCall);
				else if (s.StartsWith("NMBR"))
					m_callerID = s.Substring(s.IndexOf('=') + 1).Trim();
				else if (s.StartsWith("CONNECT"))
					return (int)CommsProgressState.cmsConnected;
			}
			return (int)CommsProgressState.cmsRxTimeout;
		}

		// Sends an AT command and returns the modem's result line, or null when none comes within
		// ReadTimeoutProp.
		private string Command(Line line, string command)
		{
			byte[] data = Encoding.ASCII.GetBytes(command + "\r");
			if (Write(line, data, data.Length) != (int)CommsProgressState.cmsTxDone)
				return null;
			DateTime end = DateTime.UtcNow.AddMilliseconds(ReadTimeoutProp);
			for (string s; (s = ReadLine(line, end)) != null; )
			{
				if (Array.Exists(RESULTS, r => s.StartsWith(r)))
					return s;
			}
			return null;
		}

		private string ReadLine(Line line, DateTime end)
		{
			StringBuilder text = new StringBuilder();
			byte[] b = new byte[1];
			while (true)
			{
				int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
				if (left <= 0 || ReadBytes(line, b, 1, left) != (int)CommsProgressState.cmsRxDone)
					return null;
				if (b[0] == '\n' && text.Length > 0)
					return text.ToString();
				if (b[0] != '\r' && b[0] != '\n')
					text.Append((char)b[0]);
			}
		}
	}
}
