/*
 * Adapts a System.IO.Ports serial port to LinePort. OpenDevice sets the port name and opens it,
 * and WriteBytes blocks until the bytes are written. ReadSome waits at most one poll step, and a
 * step with no bytes counts as 0, so LinePort.ReadBytes keeps its own deadline. FlushRx takes
 * m_lock, the lock that LinePort's reads and writes hold.
 */
using System;
using System.IO.Ports;

namespace CommsNETPort.Serial
{
	// A serial port over System.IO.Ports; the name passed to Open is the port's name.
	public class Comms : LinePort
	{
		/// <summary>
		/// The same SerialPort object is kept across Close and reopen, so the settings made through
		/// the properties below carry over to the next Open.
		/// </summary>
		private SerialPort m_port = new SerialPort();

		public int BaudRateProp { get { return m_port.BaudRate; } set { m_port.BaudRate = value; } }
		public Parity ParityProp { get { return m_port.Parity; } set { m_port.Parity = value; } }
		public int DataBitsProp { get { return m_port.DataBits; } set { m_port.DataBits = value; } }
		public StopBits StopBitsProp { get { return m_port.StopBits; } set { m_port.StopBits = value; } }
		public Handshake HandshakeProp { get { return m_port.Handshake; } set { m_port.Handshake = value; } }
		/// <summary>
		/// When a write runs past this timeout, the TimeoutException goes up to LinePort.Write,
		/// which reports cmsTxTimeout.
		/// </summary>
		public int SendTimeoutProp { get { return m_port.WriteTimeout; } set { m_port.WriteTimeout = value; } }

		public override bool IsOpen()
		{
			return m_port.IsOpen;
		}

		protected override bool OpenDevice(string strName)
		{
			try
			{
				m_port.PortName = strName;
				m_port.Open();
				return true;
			}
			catch (Exception)
			{
				// A missing or busy port, or a name that is not a port.
				return false;
			}
		}

		protected override void CloseDevice()
		{
			m_port.Close();
		}

		protected override void WriteBytes(byte[] buffer, int length)
		{
			m_port.Write(buffer, 0, length);
		}

		protected override int ReadSome(byte[] buffer, int offset, int count, int waitMs)
		{
			// The wait for this call is the poll step that LinePort passes, not ReadTimeoutProp.
			m_port.ReadTimeout = waitMs;
			try
			{
				return m_port.Read(buffer, offset, count);
			}
			catch (TimeoutException)
			{
				// Getting no bytes within the step is not an error; returning 0 lets ReadBytes try
				// again until its deadline.
				return 0;
			}
		}

		public override void FlushRx()
		{
			// The lock keeps the discard from running in the middle of a ReadSome or WriteBytes.
			lock (m_lock)
			{
				if (IsOpen())
					m_port.DiscardInBuffer();
			}
		}
	}
}
