/*   DESCRIPTION

File name: PacketBase.cs

=============================================================================*/

#region USINGS

using System;

using System.IO;
using System.Text;
#endregion

namespace SSLMangrComp.Packets
{
    /// <summary>
    /// CLASS PacketBase Extends object
    /// </summary>
    public abstract class PacketBase
    {
        #region virtual OVERRIDE FUNCTIONS

        /// <summary>
        /// serialize an object (send)
        /// </summary>
        /// <returns> </returns>
        public abstract byte[] getData();

        /// <summary>
        /// Pretty print fors GUI
        /// </summary>
        /// <returns> </returns>
        public abstract string getPacketDescription();

        /// <summary>
        /// Allow consumer to all parameters aggregatedly
        /// </summary>
        /// <returns></returns>
        public abstract string[,] GetAllParameters();
        #endregion

        #region Public Data
        /// <summary>
        /// Property for storing subscription mode
        /// </summary>
        public SubscriptionType Type { get; set; }

        /// <summary>
        /// Property to store message type i.e. Ack/Nop
        /// </summary>
        public byte MessageID { get; set; }

        /// <summary>
        /// Property to store Dialog reference
        /// </summary>
        public UInt16 DialogID { get; set; }

        /// <summary>
        /// Property to store acknowlwdge details
        /// </summary>
        public bool IsPacketRecived { get; set; } = true;

        /// <summary>
        /// Proeprty to stock timestamp
        /// </summary>
        public DateTime PacketDataTime { get; } = DateTime.Now;

        #endregion

        #region Worker Functions
        /// <summary>
        /// Encapsulate in single byte
        /// </summary>
        /// <param name="msgBuffer"></param>
        /// <param name="tag"></param>
        /// <param name="objValue"></param>
        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, byte objValue)
        {
            // Single-byte value, so the length byte is always 1.
            msgBuffer.WriteByte(tag);
            msgBuffer.WriteByte(1);
            msgBuffer.WriteByte(objValue);
        }
        /// <summary>
        /// Encapsulate in byte Array
        /// </summary>
        /// <param name="msgBuffer"></param>
        /// <param name="tag"></param>
        /// <param name="objValue"></param>
        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, byte[] objValue)
       {
            msgBuffer.WriteByte(tag);
            // Convert.ToByte throws OverflowException for values longer than 255 bytes.
            msgBuffer.WriteByte(Convert.ToByte(objValue.Length));
            msgBuffer.Write(objValue, 0, objValue.Length);
       }
        /// <summary>
       /// Encapsulate in string
        /// </summary>
        /// <param name="msgBuffer"></param>
        /// <param name="tag"></param>
        /// <param name="objValue"></param>
        protected void EncodeTLV(MemoryStream msgBuffer, byte tag, string objValue)
       {
           // UTF-16 little-endian. GetBytes writes no byte order mark, and invalid surrogates
           // throw. The length byte counts bytes, so "ab" gives 4, and at most 127 ordinary
           // characters fit.
           UnicodeEncoding coder = new UnicodeEncoding(false, true);
           msgBuffer.WriteByte(tag);
           msgBuffer.WriteByte(Convert.ToByte(coder.GetByteCount(objValue)));
           var stringBytes = coder.GetBytes(objValue);
           msgBuffer.Write(stringBytes, 0, stringBytes.Length);
       }
        #endregion
    }
}
