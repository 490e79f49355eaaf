using System;
using CommsNETPort;

namespace CommsNET {
//
// The receive side of Packet: the length, the frame after it, and a frame from the other side
// that arrives while we wait for the ACK of ours.
//
public abstract partial class Packet
{
	/*!
		\fn Packet::OnLength(CommsProgressState event)
	*/
	protected virtual void OnLength(CommsProgressState evt) {
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				// The big-endian length counts the type byte and the data. The data must fit the
				// caller's buffer, and the type, data and checksum must fit m_buf; any other length
				// is answered with a NACK.
				m_len = (short)(m_buf[0] * 256 + m_buf[1]);
				if (m_len < 1 || m_len - 1 > m_rxLen || m_len >= MAX_PKT_SIZE) {
					RetryRX(evt);
				} else {
					m_state = PacketState.ST_RXPACKET;
					base.Read(m_buf, m_len + 1);
				}
				break;

			// A read that did not complete is taken as OnSig2 takes it.
			default:
				OnSig2(evt);
				break;
		}
	}

	/*!
		\fn Packet::OnRXPacket(CommsProgressState event)
	*/
	protected virtual void OnRXPacket(CommsProgressState evt) {
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				// m_buf holds the type, the data and then the checksum, the XOR of type and data.
				// A frame that fails it is answered with a NACK and read again.
				if (Checksum(m_buf, (uint) m_len, 0) != m_buf[m_len]) {
					RetryRX(evt);
					break;
				}

				m_lastReceivedPacket = (PacketType) m_buf[0];
				m_packetDataLen = (short)(m_len - 1);
				Array.Copy(m_buf, 1, m_rxBuf, 0, m_packetDataLen);

				// The read ends in OnAcking, once the ACK is sent.
				m_state = PacketState.ST_ACKING;
				m_buf[0] = ACK;
				base.Send(m_buf, 1);
				break;

			// A read that did not complete is taken as OnSig2 takes it.
			default:
				OnSig2(evt);
				break;
		}
	}

	/*!
		\fn Packet::OnCollision(CommsProgressState event)
	*/
	protected virtual void OnCollision(CommsProgressState evt) {
		switch(evt)
		{
			case CommsProgressState.cmsRxDone:
				switch(m_collState)
				{
					case CollisionState.CST_SIG2:
						if (m_buf[0] == SIGNAL2) {
							// The other side's frame is read into m_collBuf, so that ours stays
							// whole in m_buf for RetryTX.
							m_collState = CollisionState.CST_LEN;
							m_collBuf = new byte[MAX_PKT_SIZE];
							base.Read(m_collBuf, LENGTH_LEN);
						} else {
							// No frame after all: the byte is taken as the answer to ours.
							m_state = PacketState.ST_ACK;
							OnAck(evt);
						}
						break;

					case CollisionState.CST_LEN:
						m_collLen = (short)(m_collBuf[0] * 256 + m_collBuf[1]);
						m_collState = CollisionState.CST_DATA;
						if (m_collLen >= 1 && m_collLen < MAX_PKT_SIZE) {
							base.Read(m_collBuf, m_collLen + 1);
							break;
						}
						// A length that cannot be right is refused at once.
						goto case CollisionState.CST_DATA;

					case CollisionState.CST_DATA:
						// Their frame is refused with a NACK, so the other side sends it again
						// once ours is through; when the NACK is out, ours is sent again.
						m_collBuf[0] = NACK;
						base.Send(m_collBuf, 1);
						break;
				}
				break;

			case CommsProgressState.cmsTxDone:
				RetryTX(CommsProgressState.cmsTxError);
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

			case CommsProgressState.cmsTxTimeout:
			case CommsProgressState.cmsTxError:
			case CommsProgressState.cmsTxAbort:
			case CommsProgressState.cmsNotAvailable:
				Quit(evt);
				break;

			default:
				throw new InvalidOperationException();
		}
	}
};
};
