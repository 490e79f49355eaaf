/*
 * Frames, sends and receives typed packets over a port that reports each completed read or write
 * as an event. A frame is SIGNAL1, SIGNAL2, a two-byte length (high byte first) counting the type
 * byte and the data, the type byte, the data, and an XOR checksum. SendPacket and ReadPacket start
 * work only from ST_IDLE: they fill the shared m_buf, set m_state and issue the first port call.
 * Each completion then arrives in EventHandler, which dispatches on m_state to an On handler; that
 * handler issues the next one-byte or block read or send, or calls Quit. Quit returns to idle and
 * reports the outcome through Notify or FireEvent. RetryRX and RetryTX resend within
 * PACKET_RETRY_COUNT.
 */
using System;
using System.ComponentModel;
using CommsNETPort;

namespace CommsNET {
//
// This is the base class for all Comms DLL Packet Protocol
//

public enum PacketState {
	/// <summary>
	/// ST_SIG1 and ST_SIG2 hunt for the start bytes, ST_TXPACKET waits for the frame to go out, and
	/// ST_ACK waits for the one-byte reply. ST_IDLE is the only state in which Send, Read,
	/// SendPacket and ReadPacket start anything.
	/// </summary>
	ST_IDLE,
	ST_SIG1,
	ST_SIG2,
	ST_RXLEN,
	ST_RXPACKET,
	ST_TXPACKET,
	ST_ACKING,
	ST_ACK,
	ST_COLLISION
}

/// <summary>
/// OnAck starts a collision at CST_SIG2 because the peer's SIGNAL1 has already been read in place
/// of an ack.
/// </summary>
public enum CollisionState {
	CST_SIG2,
	CST_LEN,
	CST_DATA
}

/// <summary>
/// SendPacket writes the value as the type byte, so values must stay below MAX_PKT_TYPE, which both
/// SendPacket and ReadPacket check.
/// </summary>
public enum PacketType {
	PT_REQ_VERSION = 0,
	PT_VERSION = 1,
	PT_CLEAR = 2,
	PT_TIME = 3,
	PT_NACK = 4,
	PT_REQ_UPLOAD_ALL = 5,
	PT_REQ_UPLOAD_LAST = 6,
	PT_ACK = 7,
	PT_REQ_LIVE = 8,
	PT_CALIB_REQ = 9,
	PT_CALIBRATE = 10,
	PT_UPLOAD_HEADER = 11,
	PT_STORED_TEST = 12,
	PT_UPLOAD_FOOTER = 13,
	PT_LAST_TEST = 14,
	PT_SLOW_VC_TEST = 15,
	PT_CHALLENGE_TEST = 16,
	PT_ARM_TEST = 17,
	PT_UNIT_INFO = 18,
	PT_ACK_UNIT_INFO = 19,
	PT_UPLOAD_ALL_STUFF = 29,
	PT_UPLOAD_NEW_STUFF = 30,
	PT_UPLOAD_NEW_STUFF_START = 31,
	PT_PAT_START = 32,
	PT_EXAM_START = 33,
	PT_TEST_START = 34,
	PT_MULTIPLE_PACKET_START = 35,
	PT_ONE_PACKET = 36,
	PT_MULTIPLE_PACKET_END = 37,
	PT_TEST_END = 38,
	PT_EXAM_END = 39,
	PT_PAT_END = 40,
	PT_PATIENT_DETAIL = 41,
	PT_UPLOAD_NEW_STUFF_END = 41,
	PT_SS_HEADER = 45,
	PT_SS_DATA = 46,
	PT_SS_DELETE = 47,
	PT_TODAY_LIST = 60,
	PT_TODAY_LIST_ACK = 61,
	PT_END_LIVE = 118,
	PT_START_LIVE = 117,
	PT_SET_CALIBRATION = 128,
	PT_ZERO_SENSORS = 129,
	PT_CALIBRATION = 222,
	PT_FLOW_READING = 223,
	PT_ACK_FLOW_READING = 229,
	PT_PRESSURE_READING = 224,
	PT_ACK_PRESSURE_READING = 231,
	PT_GET_APP_MODULES = 234,
	PT_LAUNCH_APP_MODULES = 235,
	PT_ACK_LAUNCH_APP_MODULES = 236,
	PT_PC_PATIENT_OPERATION = 242,
	PT_ACK_PC_PATIENT_OPERATION = 243,
	PT_PC_EXAMS = 244,
	PT_ACK_PC_EXAMS = 245,
	PT_EX_NACK = 248,
	PT_ERROR = 249,
	PT_NEW_RATE = 250,
	PT_EX_ACK = 251,
	PT_COMMAND_SUCCESS = 254,
	PT_COMMAND_ERROR = 255,
	MAX_PKT_TYPE = 256
}

public enum CommsState {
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

public abstract partial class Packet : Protocol
{
	/// <summary>
	/// A frame adds 6 bytes around the data: 2 signal bytes, 2 length bytes, 1 type byte and 1
	/// checksum. So 10 data bytes make a 16-byte frame.
	/// </summary>
	protected const int MAX_PKT_SIZE = 2048;
	protected const int FRAME_SIZE = 6;
	protected const int SIGNAL2_LEN = 2;
	protected const int LENGTH_LEN = 2;
	/// <summary>
	/// 4 is SIGNAL2_LEN + LENGTH_LEN, the index of the type byte, where the checksum begins.
	/// </summary>
	protected const uint CHKSUM_OFFSET = 4;
	protected const byte SIGNAL1 = 0xA5;
	protected const byte SIGNAL2 = 0x5A;
	protected const byte NACK = 0x04;
	protected const byte ACK = 0xFB;
	/// <summary>
	/// The retry methods test m_retries++ &lt; 5, so five resends are tried and the sixth failure
	/// ends the transfer.
	/// </summary>
	protected const int PACKET_RETRY_COUNT = 5;

	/// <summary>
	/// One buffer serves the outgoing frame and every single-byte or length read, so a transfer
	/// owns it from its start until Quit.
	/// </summary>
	protected byte[] m_buf;
	protected PacketState m_state;
	protected byte m_sig;
	protected byte m_ack;
	/// <summary>
	/// m_len is the full frame length handed to the port; m_rxLen and m_rxBuf keep the caller's
	/// receive capacity and destination.
	/// </summary>
	protected short m_len;
	protected short m_rxLen;
	protected byte[] m_rxBuf;
	protected Enum m_packetType;
	protected PacketType m_lastReceivedPacket;
	protected short m_packetDataLen;
	protected short m_retries;
	protected CollisionState m_collState;
	protected short m_collLen;
	protected byte[] m_collBuf;
	/// <summary>
	/// Set by AddLogHandler; while false, LogMsg and every logging branch are skipped.
	/// </summary>
	protected bool logHandlerEnabled;

	// Declare the protected event, using EventHandler delegate
	protected event EventHandler LogHandler;

	// The protected LogMsg method raises the event by invoking 
	// the delegates.The sender is always this, the current instance
	// of the object
	protected virtual void LogMsg(String msg)
	{
		// Copy to a temporary variable to be thread-safe.
		if (logHandlerEnabled)
		{
			EventHandler temp = LogHandler;
			if (temp != null)
				temp(this, new LogEventArgs(msg));
		}
	}

	/// <summary>
	/// Both paths close an open port and dispose it; the finally runs the base Dispose even if the
	/// release throws.
	/// </summary>
	protected override void Dispose(Boolean disposing) {
		if (disposing) {
			try {
				ReleaseManaged();
			} finally {
				base.Dispose(true);
			}
		} else {
			try {
				ReleaseUnmanaged();
			} finally {
				base.Dispose(false);
			}
		}
	}

	private void ReleaseManaged()
	{
		if (m_buf != null)
			m_buf = null;
		if (m_collBuf != null)
			m_collBuf = null;
		m_buf = null;
		m_collBuf = null;
		// Close runs first so the state goes back to idle and the base class shuts the port before
		// it is disposed.
		if (m_pPort != null)
		{
			if (m_pPort.IsOpen())
				Close();
			m_pPort.Dispose();
			m_pPort = null;
		}
	}

	private void ReleaseUnmanaged()
	{
		if (m_buf != null) {
			m_buf = null;
		}

		if (m_collBuf != null) {
			m_collBuf = null;
		}

		m_buf = null;
		m_collBuf = null;

		if (m_pPort != null) {
			if (m_pPort.IsOpen()) {
			   Close();
			}

			m_pPort.Dispose();

			m_pPort = null;
		}
	}

	/*!
		\fn CommsNET::Packet::Packet()
	*/
	public Packet() {
		Boolean completed = false;
		try
		{
			m_collBuf = null;
			m_rxBuf = null;
			// Allocated once at full size; SendPacket and ReadPacket reuse it rather than
			// allocating per packet.
			m_buf = new byte[MAX_PKT_SIZE];
			logHandlerEnabled = false;
			m_state = PacketState.ST_IDLE;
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
		\fn CommsNET::Packet::Close()
	*/
	public override void Close() {
	   // Resetting to idle here, without Quit, means no completion event is reported for the
	   // abandoned transfer.
	   m_state = PacketState.ST_IDLE;

	   if (m_collBuf != null) {
		  m_collBuf = null;
	   }

	   base.Close();
	}

	/*!
		\fn CommsNET::Packet::Send(byte[] buffer, int length)
	*/
	public override void Send(byte[] buffer, Int32 length) {
		// Raw sends and reads are dropped while a packet transfer runs, so their bytes cannot
		// interleave with a frame.
		if (m_state == PacketState.ST_IDLE) {
			if (logHandlerEnabled) {
				LogMsg(String.Format("Packet::Send {0} bytes\r\n",length));
			}

			base.Send(buffer, length);
		}
	}

	/*!
		\fn CommsNET::Packet::Read(byte[] buffer, int length)
	*/
	public override void Read(byte[] buffer, Int32 length) {
		if (m_state == PacketState.ST_IDLE) {
			if (logHandlerEnabled) {
				LogMsg(String.Format("Packet::Read {0} bytes\r\n",length));
			}

			base.Read(buffer, length);
		}
	}

	/*!
		\fn CommsNET::Packet::ReadPacket(byte[] buffer, int length, Enum pt)
	*/
	public virtual void ReadPacket(byte [] buffer, int length, Enum pt) {
	   // pt is unboxed to PacketType, so an Enum of another type throws InvalidCastException
	   // before the range check.
	   if (buffer == null) {
		  throw new InvalidOperationException();
	   }

	   if (((PacketType) pt) >= PacketType.MAX_PKT_TYPE || length > MAX_PKT_SIZE) {
		  throw new ArgumentOutOfRangeException();
	   }

	   // When a transfer is already running the call returns silently and nothing is read.
	   if (m_state == PacketState.ST_IDLE) {
		  // The buffer is cleared and the receive starts with a one-byte read that looks for
		  // SIGNAL1.
		  Array.Clear(m_buf, 0, MAX_PKT_SIZE);
		  m_state = PacketState.ST_SIG1;
		  m_retries = 0;
		  m_rxLen = (short) length;
		  m_rxBuf = buffer;
		  m_packetType = pt;

		  if (logHandlerEnabled) {
				LogMsg(String.Format("Packet::ReadPacket {0} bytes; packet type={1}\r\n", length, (int)(PacketType) pt));
		  }
	
		  base.Read(m_buf, 1);
	   }
	}

	/*!
		\fn CommsNET::Packet::SendPacket(byte[] buffer, int length, PacketType pt)
	*/
	public virtual void SendPacket(byte [] buffer, int length, PacketType pt) {
	   // Data may be at most 2042 bytes, so data plus the 6 frame bytes fit in the 2048-byte
	   // buffer.
	   if (pt >= PacketType.MAX_PKT_TYPE || length > MAX_PKT_SIZE - FRAME_SIZE) {
		  throw new ArgumentOutOfRangeException();
	   }

	   if (m_state == PacketState.ST_IDLE) {
		  int dataLen;
	
		  // Example: 3 data bytes of type PT_TIME (3) give m_len 9 and dataLen 4. Bytes 2 and 3
		  // become 0x00 and 0x04, byte 4 is 3, the data sits at 5 to 7, and byte 8 is the XOR of
		  // bytes 4 to 7.
		  m_len = (short)(length + FRAME_SIZE);
		  m_buf[0] = SIGNAL1;
		  m_buf[1] = SIGNAL2;
		  dataLen = length + 1;
		  m_buf[SIGNAL2_LEN] = (byte)(dataLen / 256);
		  m_buf[SIGNAL2_LEN + 1] = (byte)(dataLen % 256);
		  m_buf[SIGNAL2_LEN + LENGTH_LEN] = (byte) pt;

		  if (length != 0) {
			 Array.Copy(buffer, 0, m_buf, SIGNAL2_LEN + LENGTH_LEN + 1, length);
		  }

		  // The checksum is the XOR of the type byte and the data, starting at offset 4, and sits
		  // right after the data.
		  m_buf[length + SIGNAL2_LEN + LENGTH_LEN + 1] = Checksum(m_buf, (uint)dataLen, CHKSUM_OFFSET);
		  // The state is set before the send so the cmsTxDone completion is handled by OnTXPacket.
		  m_state = PacketState.ST_TXPACKET;
		  m_retries = 0;

		  if (logHandlerEnabled) {
				LogMsg(String.Format("Packet::SendPacket {0} bytes; packet type={1}\r\n",length,(int) pt));
		  }

		  base.Send(m_buf, m_len);
	   }
	}

	/*!
		\fn CommsNET::Packet::GetLastPacket()
	*/
	public virtual PacketType GetLastPacket() {
	   return m_lastReceivedPacket;
	}

	/*!
		\fn CommsNET::Packet::GetLastPacketDataLength()
	*/
	public virtual short GetLastPacketDataLength() {
	   return m_packetDataLen;
	}

	/*!
		\fn CommsNET::Packet::AddLogHandler(EventHandler handler)
	*/
	public virtual void AddLogHandler(EventHandler handler)
	{
		// Removing before adding keeps one subscription when the same handler is added twice.
		logHandlerEnabled = true;
		LogHandler -= handler;
		LogHandler += handler;
	}

	/*!
	   \fn  Packet::EventHandler(object sender, ProgressChangedEventArgs e)
	*/
	protected virtual void EventHandler(object sender, ProgressChangedEventArgs e) 
	{
		// The port carries its completion code in ProgressPercentage, which is cast back to the
		// state enum.
		CommsProgressState eventCode = (CommsProgressState) e.ProgressPercentage;

		if (logHandlerEnabled) {
		   LogMsg(String.Format("Packet::EventHandler Comms event received = {0}; current packet state = {1}\r\n",GetCommsProgressStateAsString(eventCode),GetPacketStateAsString(m_state)));
		}

		// Each handler either issues the next port call for the transfer or ends it with Quit.
		switch (m_state) {
			case PacketState.ST_IDLE:
				// In idle an event belongs to no packet transfer; a derived class may claim it
				// through Notify, otherwise it is passed on unchanged.
				if(Notify(eventCode))
				{
					// The owner (derived class) has handled the held message
				}else{
					FireEvent(eventCode);
				}
				break;

			case PacketState.ST_SIG1:
				OnSig1(eventCode);
				break;

			case PacketState.ST_SIG2:
				OnSig2(eventCode);
				break;

			case PacketState.ST_RXLEN:
				OnLength(eventCode);
				break;

			case PacketState.ST_RXPACKET:
				OnRXPacket(eventCode);
				break;

			case PacketState.ST_TXPACKET:
				OnTXPacket(eventCode);
				break;

			case PacketState.ST_ACKING:
				OnAcking(eventCode);
				break;

			case PacketState.ST_ACK:
				OnAck(eventCode);
				break;

			case PacketState.ST_COLLISION:
				OnCollision(eventCode);
				break;
			 }
	}

	/*!
		\fn Packet::Notify(CommsProgressState event)
	*/
	protected virtual bool Notify(CommsProgressState evt)
	{
		// By default nothing is claimed, so every outcome goes to FireEvent.
		return false;
	}

	/*!
	   \fn Packet::OnSig1(CommsProgressState event)
	*/
	protected virtual void OnSig1(CommsProgressState evt) {
		// Reads one byte at a time and drops anything that is not SIGNAL1. cmsTxDone here is the
		// end of the NACK sent by RetryRX, after which the hunt resumes. A disconnect is reported
		// as a receive error, and a transmit failure throws.
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				m_sig = m_buf[0];
				if(m_sig == SIGNAL1)
				{
					m_state = PacketState.ST_SIG2;
				}
				m_buf[0] = 0;
				base.Read(m_buf, 1);
				break;

			case CommsProgressState.cmsTxDone:
				m_buf[0] = 0;
				base.Read(m_buf, 1);
			break;

			case CommsProgressState.cmsRxError:
				RetryRX(evt);
				break;

			case CommsProgressState.cmsDisconnected:
				Quit(CommsProgressState.cmsRxError);
				break;

			case CommsProgressState.cmsRxTimeout:
			case CommsProgressState.cmsRxAbort:
			case CommsProgressState.cmsNotAvailable:
				Quit(evt);
				break;

			case CommsProgressState.cmsTxTimeout:
			case CommsProgressState.cmsTxError:
			case CommsProgressState.cmsTxAbort:
				throw new InvalidOperationException();

			default:
				Quit(evt);
				break;
		} 
	}

   /*!
	  \fn Packet::OnSig2(CommsProgressState event)
   */
	protected virtual void OnSig2(CommsProgressState evt) {
		// SIGNAL2 leads to a two-byte length read into m_buf[0..1]. A repeated SIGNAL1 keeps the
		// state, so A5 A5 5A still syncs on the last A5. Any other byte restarts the hunt in
		// ST_SIG1.
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				m_sig = m_buf[0];
				switch(m_sig)
				{
					case SIGNAL2:
						m_state = PacketState.ST_RXLEN;
						m_buf[0] = 0;
						m_buf[1] = 0;
						base.Read(m_buf, LENGTH_LEN);
						break;

					case SIGNAL1:
						m_buf[0] = 0;
						base.Read(m_buf, 1);
						break;

					default:
						m_state = PacketState.ST_SIG1;
						m_buf[0] = 0;
						base.Read(m_buf, 1);
						break;
				}
				break;

			case CommsProgressState.cmsRxError:
				RetryRX(evt);
				break;

			case CommsProgressState.cmsDisconnected:
				Quit(CommsProgressState.cmsRxError);
				break;

			case CommsProgressState.cmsRxTimeout:
			case CommsProgressState.cmsRxAbort:
			case CommsProgressState.cmsNotAvailable:
				Quit(evt);
				break;

			case CommsProgressState.cmsTxDone:
			case CommsProgressState.cmsTxTimeout:
			case CommsProgressState.cmsTxError:
			case CommsProgressState.cmsTxAbort:
				throw new InvalidOperationException();

			default:
				Quit(evt);
				break;
			}
	}

	/*!
		\fn Packet::OnAcking(CommsProgressState event)
	*/
   protected virtual void OnAcking(CommsProgressState evt) {
		// Receive events throw here and a disconnect ends as a receive error; every other event
		// ends the receive as cmsRxDone.
		switch(evt)
		{
			case CommsProgressState.cmsRxDone :
			case CommsProgressState.cmsRxTimeout :
			case CommsProgressState.cmsRxError :
			case CommsProgressState.cmsRxAbort :
				throw new InvalidOperationException();

			case CommsProgressState.cmsDisconnected:
				Quit(CommsProgressState.cmsRxError);
				break;

			default:
				Quit(CommsProgressState.cmsRxDone);
				break;
		}
   }

	/*!
		\fn Packet::OnTXPacket(CommsProgressState event)
	*/
	protected virtual void OnTXPacket(CommsProgressState evt) {
		// Once the frame has gone out, a one-byte read is issued for the peer's ACK or NACK.
		switch(evt)
		{
			case CommsProgressState.cmsTxDone :
				m_state = PacketState.ST_ACK;
				m_buf[0] = 0;
				base.Read(m_buf, 1);
				break;

			case CommsProgressState.cmsRxDone :
			case CommsProgressState.cmsRxTimeout :
			case CommsProgressState.cmsRxError :
			case CommsProgressState.cmsRxAbort :
				throw new InvalidOperationException();

			case CommsProgressState.cmsTxTimeout :
			case CommsProgressState.cmsTxError :
			case CommsProgressState.cmsTxAbort :
			case CommsProgressState.cmsNotAvailable :
				Quit(evt);
				break;

			case CommsProgressState.cmsDisconnected:
				Quit(CommsProgressState.cmsRxError);
				break;

			default:
				Quit(evt);
				break;
		}
	}

	/*!
		\fn Packet::OnAck(CommsProgressState event)
	*/
	protected virtual void OnAck(CommsProgressState evt) {
		// ACK ends the send with cmsTxDone, while NACK or a read error resends the frame. SIGNAL1
		// means the peer started its own frame, so the collision path takes over. Any other byte
		// is skipped with another one-byte read.
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				m_ack = m_buf[0];
				switch(m_ack)
				{
					case NACK:
						RetryTX(CommsProgressState.cmsTxError);
						break;

					case SIGNAL1:
						// collision
						m_state = PacketState.ST_COLLISION;
						m_collState = CollisionState.CST_SIG2;
						m_buf[0] = 0;
						base.Read(m_buf, 1);
						break;

					case ACK:
						Quit(CommsProgressState.cmsTxDone);
						break;

					default:
						m_buf[0] = 0;
						base.Read(m_buf, 1);
						break;
				}
				break;

			case CommsProgressState.cmsRxTimeout:
				Quit(CommsProgressState.cmsRxTimeout);
				break;

			case CommsProgressState.cmsRxError:
				RetryTX(CommsProgressState.cmsTxError);
				break;

			case CommsProgressState.cmsRxAbort:
				Quit(CommsProgressState.cmsTxAbort);
				break;

			case CommsProgressState.cmsDisconnected:
				Quit(CommsProgressState.cmsRxError);
				break;

			default:
				throw new InvalidOperationException();
		}
	}

	/*!
		\fn Packet::Quit(CommsProgressState event)
	*/
	protected virtual void Quit(CommsProgressState evt) {
		// Idle is set before reporting, so a listener may start the next SendPacket or ReadPacket
		// from inside the callback.
		m_state = PacketState.ST_IDLE;

		if (m_collBuf != null) {
			m_collBuf = null;
		}

		if(Notify(evt))
		{
			// The owner (derived class) has handled the held message
		}else{
			FireEvent(evt);
		}
	}

	/*!
		\fn Packet::RetryRX(CommsProgressState event)
	*/
	protected virtual void RetryRX(CommsProgressState evt) {
		// With no port the receive fails at once; otherwise a NACK asks the peer to resend and the
		// hunt for SIGNAL1 restarts.
		if (m_pPort != null && m_retries++ < PACKET_RETRY_COUNT) {
			m_buf[0] = NACK;
			// The state is set first: a blocking port reports the send before Send returns.
			m_state = PacketState.ST_SIG1;
			base.Send(m_buf, 1);
		} else {
			Quit(CommsProgressState.cmsRxError);
		}
	}

	/*!
		\fn Packet::RetryTX(CommsProgressState event)
	*/
	protected virtual void RetryTX(CommsProgressState evt) {
		// On success the whole m_len-byte frame still in m_buf is sent again; once retries are
		// used up the given event is reported.
		if (m_pPort != null) {
			if (m_retries++ < PACKET_RETRY_COUNT) {
				m_state = PacketState.ST_TXPACKET;
				// The answer to the frame was read into m_buf[0], over its SIGNAL1.
				m_buf[0] = SIGNAL1;
				base.Send(m_buf, m_len);
			} else {
				Quit(evt);
			}
		}
	}

	/*!
		\fn Packet::Checksum(byte[] buffer, uint length, uint offset)
	*/
	protected virtual byte Checksum(byte [] buffer, uint length, uint offset) {
	   // XORs length bytes starting at offset; for example 0x03, 0x01 and 0x02 give 0x03^0x01 =
	   // 0x02, then 0x02^0x02 = 0x00.
	   byte chksum = 0;
	   uint count;
	

	   for (count = offset; count < (length + offset); count++) {
		  chksum = (byte) (buffer[count] ^ chksum);
	   }

	   return chksum;
	}

	/*!
		\fn Packet::ByteReverse(ref short val)
	*/
	protected virtual void ByteReverse(ref short val) {
		// Swaps the two bytes: 0x0102 gives 0x01 + 0x0200 = 0x0201. The ushort cast stops sign
		// bits from shifting in, so -1 (0xFFFF) stays -1.
		short temp = val;

		val = (short)(((ushort)temp >> 8) + ((temp & 0xff) * 256));
	}

	//
	// Debugging
	//

	/*!
	   \fn Packet::GetCommsProgressStateAsString(CommsProgressState s)
	*/
	protected virtual String GetCommsProgressStateAsString(CommsProgressState s) 
	{
		// Only used in log text; a value outside the listed names yields null.
		switch (s)
		{
			case CommsProgressState.cmsRxDone:
				return "cmsRxDone";

			case CommsProgressState.cmsTxDone:
				return "cmsTxDone";

			case CommsProgressState.cmsRxTimeout:
				return "cmsRxTimeout";

			case CommsProgressState.cmsTxTimeout:
				return "cmsTxTimeout";

			case CommsProgressState.cmsRxError:
				return "cmsRxError";

			case CommsProgressState.cmsTxError:
				return "cmsTxError";

			case CommsProgressState.cmsRxAbort:
				return "cmsRxAbort";

			case CommsProgressState.cmsTxAbort:
				return "cmsTxAbort";

			case CommsProgressState.cmsNotAvailable:
				return "cmsNotAvailable";

			case CommsProgressState.cmsDisconnected:
				return "cmsDisconnected";

			case CommsProgressState.cmsDialing:
				return "cmsDialing";

			case CommsProgressState.cmsConnected:
				return "cmsConnected";

			case CommsProgressState.cmsListen:
				return "cmsListen";

			case CommsProgressState.cmsIncomingCall:
				return "cmsIncomingCall";

			case CommsProgressState.cmsInvalidOperation:
				return "cmsInvalidOperation";

			case CommsProgressState.cmsDeviceNotReady:
				return "cmsDeviceNotReady";

			case CommsProgressState.cmsDeviceBusy:
				return "cmsDeviceBusy";
		}

		return null;
	}

   /*!
	  \fn Packet::GetPacketStateAsString(PacketState p)
   */
	protected virtual String GetPacketStateAsString(PacketState p) 
	{
		// Only used in log text; an unlisted state yields null.
		switch (p)
		{
			case PacketState.ST_IDLE:
				return "ST_IDLE";

			case PacketState.ST_SIG1:
				return "ST_SIG1";

			case PacketState.ST_SIG2:
				return "ST_SIG2";

			case PacketState.ST_RXLEN:
				return "ST_RXLEN";

			case PacketState.ST_RXPACKET:
				return "ST_RXPACKET";

			case PacketState.ST_TXPACKET:
				return "ST_TXPACKET";

			case PacketState.ST_ACKING:
				return "ST_ACKING";

			case PacketState.ST_ACK:
				return "ST_ACK";

			case PacketState.ST_COLLISION:
				return "ST_COLLISION";
		}

		return null;
	}
};
};
