/*
 * Shared base for packet classes. Subclasses supply the encoded bytes, a description and a
 * label/value table. The base keeps the message ID, dialog ID, subscription type, a received flag
 * and a creation timestamp. Its TLV helpers append a tag, a single length byte, then the value to
 * a caller-owned MemoryStream, so no value may exceed 255 bytes.
 */
using System;
using System.IO;
using System.Text;

namespace SSLMangrComp.Packets
{
    public abstract class PacketBase
    {

        public abstract byte[] getData();

        public abstract string getPacketDescription();

        public abstract string[,] GetAllParameters();
        
        /// <summary>
        /// Defaults to true; subclasses or callers must clear it explicitly.
        /// </summary>
        private bool m_isPacketRecived = true;
        public SubscriptionType Type { get; set; }
        public bool IsPacketRecived
        {
            get { return m_isPacketRecived; }
            set { m_isPacketRecived = value; }
        }

        public DateTime PacketDataTime
        {
            get { return m_dateTime; }
        }

        protected byte m_messageID;
        public byte MessageID
        {
            get { return m_messageID; }
            set { m_messageID = value; }
        }
        protected UInt16 m_dialogID;
        public UInt16 DialogID
        {
            get { return m_dialogID; }
            set { m_dialogID = value; }
        }

        /// <summary>
        /// Captured as local time when the instance is constructed.
        /// </summary>
        protected DateTime m_dateTime = DateTime.Now;

        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, byte objValue)
        {
            msgBuffer.WriteByte(tag);
            msgBuffer.WriteByte(1);
            msgBuffer.WriteByte(objValue);
        }
        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, byte[] objValue)
        {
            msgBuffer.WriteByte(tag);
            // Convert.ToByte throws OverflowException if the array is longer than 255 bytes.
            msgBuffer.WriteByte(Convert.ToByte(objValue.Length));
            msgBuffer.Write(objValue, 0, objValue.Length);
        }

        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, string objValue)
        {
            // Little-endian UTF-16. GetBytes emits no byte order mark, so the length byte counts
            // only characters: "abc" gives 6, and strings over 127 ordinary characters overflow
            // the length byte.
            UnicodeEncoding encStr = new UnicodeEncoding(false, true);
            msgBuffer.WriteByte(tag);
            msgBuffer.WriteByte(Convert.ToByte(encStr.GetByteCount(objValue)));
            byte[] bytes = encStr.GetBytes(objValue);
            msgBuffer.Write(bytes, 0, bytes.Length);
        }
    }
}
