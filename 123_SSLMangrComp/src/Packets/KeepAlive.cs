/*   DESCRIPTION

    This Class extends the PacketBase.
    Used for sending KeepAlive messages
*/

using System;

namespace SSLMangrComp.Packets
{

    /// <summary>
    /// Used for send notify KeepAlive Message
    /// </summary>
    public class KeepAlive : PacketBase
    {
        #region OVERRIDE FUNCTIONS
        /// <summary>
        /// Obtain data array for upcoming object
        /// </summary>
        /// <returns></returns>
        public override byte[] getData()
        {
            // Wire form is MessageID, then DialogID low byte, then high byte. Example: DialogID
            // 4660 gives 4660 % 256 = 52, then (4660 − 52) / 256 = 18.
            var addInfo = new byte[3];
            addInfo[0] = MessageID;
            addInfo[1] = Convert.ToByte(DialogID%256);
            addInfo[2] = Convert.ToByte((DialogID - DialogID%256)/256);

            return addInfo;
        }
        /// <summary>
        /// Get this packet name
        /// </summary>
        /// <returns></returns>
        public override string getPacketDescription()
        {
            return "KeepAlive " + T;
        }
        /// <summary>
        /// Bundle up all classified parameters and return to consumer
        /// This is required to show up on GUI
        /// </summary>
        /// <returns></returns>
        public override string[,] GetAllParameters()
        {

            var param = new[,]
            {
                {"Message ID", MessageID.ToString()}, {"Dialog ID", DialogID.ToString()},
                {"Type", T.ToString()}
            };

            return param;
        }

        #endregion //OVERRIDE FUNCTIONS

        #region Public Data

        /// <summary>
        /// Property to confirm subscription state of this object
        /// </summary>
        public KeepAliveType T
        {
            // Only 10 reads as Request. Any other ID, including the default 0, reads as Ack, while
            // the setter only ever writes 10 or 11.
            get { return (MessageID == 10) ? KeepAliveType.Request : KeepAliveType.Ack; }
            set { MessageID = (byte)((value == KeepAliveType.Request) ? 10 : 11); }
        }

        #endregion //Public Data
    }
}
