/*
 * A keep-alive packet whose message ID byte encodes request or acknowledgement, written out as
 * three bytes.
 */
using System;

namespace SSLMangrComp.Packets
{
    public class KeepAlive : PacketBase
    {
        public KeepAliveType T
        {
            get
            {
                // Only 0x0A reads as Request. Every other message ID, including one that was never
                // set, reads as Ack.
                return (m_messageID == 0x0A) ? KeepAliveType.Request : KeepAliveType.Ack;
            }
            set
            {
                m_messageID = (byte)((value == KeepAliveType.Request) ? 0x0A : 0x0B);
            }
        }

        public override byte[] getData()
        {
            // The dialog ID is written low byte first: 4660 (0x1234) gives 0x34, then 0x12.
            return new byte[] { m_messageID, (byte)(m_dialogID % 256), (byte)((m_dialogID - m_dialogID % 256) / 0x100) };
            
        }

        public override string getPacketDescription()
        {
            return "KeepAlive "+ this.T;
        }

        public override string[,] GetAllParameters()
        {
            string[,] ret = new string[3,2];
            int index = 0;
            ret[index, 0] = "Message ID"; ret[index++, 1] = "" + m_messageID;
            ret[index, 0] = "Dialog ID"; ret[index++, 1] = "" + m_dialogID;
            ret[index, 0] = "Type"; ret[index++, 1] = "" + this.T;
            return ret;
        }
    }
}
