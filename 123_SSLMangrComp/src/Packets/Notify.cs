/*   DESCRIPTION

    This Class extends the PacketBase.
    Used for sending Notiffy messages
*/

using System;
using System.Collections.Generic;
using System.Text;

using SSLMangrComp.Packets;

namespace SSLMangrComp.Packets
{
    /// <summary>
    /// Notify object
    /// </summary>
    public class Notify : PacketBase
    {
        #region Constructors
        /// <summary>
        /// DecodedMSG - The bytearray which is the incoming packet.
        /// lengthbytes - The offset of the MID. If 0, then is an unreliable packet which will start with the MID. If 2, then is a
        ///           reliable packet which will start with the Length.
        /// </summary>
        public Notify(byte[] data, ushort lengthbytes)
        {
            switch (lengthbytes)
            {
                case 0:
                case 2:
                    if (lengthbytes == 0)
                    {
                        MessageLength = 0;
                    }
                    else
                    {
                        MessageLength = BitConverter.ToUInt16(data, 0);
                    }

                    Data = data;
                    MessageID = data[lengthbytes];
                    DialogID = BitConverter.ToUInt16(data, lengthbytes + 1);

                    int index = lengthbytes + 3; //start index of data
                    bool entitesUpdated = false;//ensure do not overwrite entities.

                    while (index < data.Length) // Go through the rest of the decoded message to look for optional data
                    {
                        byte tag = data[index];
                        switch (tag)
                        {
                            case 3: // subscription state
                                SubscriptionState = (SubscriptionState)data[index + 2];
                                index += 3;
                                break;

                            case 1: // expiration
                                long val = 0;
                                for (int i = 0; i < data[index + 1]; i++)
                                {
                                    val += data[index + 2 + i] * (long)Math.Pow(2, i * 8);
                                }
                                Expires = (uint)val;
                                index += data[index + 1] + 2;//shift the index past this data
                                break;

                            case 2: // event
                                int size = data[index + 1];
                                Event = Encoding.Unicode.GetString(data, index + 2, size);
                                index += data[index + 1] + 2;//shift the index past this data
                                break;

                            default:
                                if (!entitesUpdated && data[index] != 14)
                                {
                                    EntityType = (EntitiesTypes)data[index];
                                    int size1 = data[index + 1];
                                    Entities = Encoding.Unicode.GetString(data, index + 2, size1);
                                    entitesUpdated = true;
                                    index += data[index + 1] + 2;//shift the index past this data
                                }
                                else
                                {
                                    var attrib = new NotifyAttribute { AttributeType = (AttributeTypes)data[index] };
                                    int size1 = data[index + 1];
                                    attrib.Attribute = Encoding.Unicode.GetString(data, index + 2, size1);
                                    AddAtribute(attrib);
                                    index += data[index + 1] + 2;//shift the index past this data
                                }
                                break;
                        }
                    }
                    break;

                default:
                    throw new ArgumentException("Invalid lengthbytes!!!");
            }
        }
        #endregion

        #region Public Data
        /// <summary>
        /// Property to confirm subscription state of this object
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        ///  Property to hold Message length
        /// </summary>
        public ushort MessageLength { get; set; }

        private readonly List<NotifyAttribute> _attributes = new List<NotifyAttribute>();

        /// <summary>
        /// Property to hold all expires detail
        /// </summary>
        public UInt32 Expires { get; set; }


        /// <summary>
        /// This function to add extra attribute which PN needs to pass on
        /// wherever required
        /// </summary>
        /// <param name="a"></param>
        public void AddAtribute(NotifyAttribute a)
        {
            _attributes.Add(a);
        }

        /// <summary>
        /// Property to set status of thsi sunscription
        /// </summary>
        public SubscriptionState SubscriptionState { get; set; }

        /// <summary>
        /// property to confirm entity type
        /// </summary>
        public EntitiesTypes EntityType { get; set; }

        /// <summary>
        /// Property to store entities which PN need to bubble up notifications
        /// </summary>
        public String Entities { get; set; }
        public string ev;
        /// <summary>
        /// Property to store response
        /// </summary>
        public String Event 
        {
            get { return ev; } 
            set
            {
                switch (value)
                {
                    case "0":
                        ev =  "Ack";
                        break;
                    case "1":
                        ev = "Presence";
                        break;
                    case "2":
                        ev = "Absent";
                        break;
                    default:
                        ev = value;
                        break;
                }
            }
        }

        #endregion

        #region OVERRIDE FUNCTIONS

        public override byte[] getData()
        {
            return Data;
        }

        public override string getPacketDescription()
        {
            if (MessageLength == 0)
            {
                return "Unreliable Notify Message";
            }
            else
            {
                return "Reliable Notify Message";
            }
        }

        /// <summary>
        /// Function to wrapup all classified yet aggreged parameters and send to consumer
        /// </summary>
        /// <returns></returns>
        public override string[,] GetAllParameters()
        {
             int count = 5/*MessageLength, MsgID, DialogID, Expires and Reliable attributes*/ +
                    (string.IsNullOrEmpty(Event) ? 0 : 1) /*check if event is not set/null and .i.e valid */ +
                    (EntityType > Packets.EntitiesTypes.Unknown ? 2 : 0) /*check if valid packet, for PhoneNumber/IP/Groupid*/ +
                    _attributes.Count;
            if (MessageLength > 0)
                count += 1;

            var messageArray = new string[count, 2]; // Create new array at depending size

            int index = 0;
            if (MessageLength > 0)
            {
                messageArray[index, 0] = "Message Length";
                messageArray[index++, 1] = MessageLength.ToString();
            }
            messageArray[index, 0] = "Message ID";
            messageArray[index++, 1] = MessageID.ToString();
            messageArray[index, 0] = "Dialog ID";
            messageArray[index++, 1] = DialogID.ToString();
            messageArray[index, 0] = "Expires (seconds)";
            messageArray[index++, 1] = Expires.ToString();
            messageArray[index, 0] = "Reliable ";
            messageArray[index++, 1] = ((MessageID == 2) ? false : true).ToString();
            messageArray[index, 0] = "Subscription State";

            messageArray[index++, 1] = this.SubscriptionState.ToString();
            if (EntityType > Packets.EntitiesTypes.Unknown)
            {
                messageArray[index, 0] = "Entity Type";
                messageArray[index++, 1] = EntityType.ToString();
                messageArray[index, 0] = "Entity";
                messageArray[index++, 1] = Entities;
            }
            if (!string.IsNullOrEmpty(Event))
            {
                messageArray[index, 0] = "Event";
                messageArray[index++, 1] = Event;
            }
            foreach (var attrb in _attributes)
            {
                messageArray[index, 0] = "Attribute(" + attrb.AttributeType + ")";
                messageArray[index++, 1] = attrb.Attribute;
            }
            return messageArray;
        }
        #endregion

    }
    /// <summary>
    /// Underline attribute class
    /// </summary>
    public class NotifyAttribute
    {
        /// <summary>
        /// Porperty to store attribute type
        /// </summary>
        public AttributeTypes AttributeType { get; set; }

        /// <summary>
        /// property to store string 
        /// </summary>
        public String Attribute { get; set; }
    }
}
