/*
 * Builds message ID 3, a subscription request that carries a TCP port number along with the dialog
 * ID, expiry, entities and events. getData serializes the fields in a fixed order, while
 * getPacketDescription and GetAllParameters give readable forms. The Create methods copy the
 * packet with the same dialog, port, entities and events but a new expiry and subscription kind.
 */
using System;
using System.IO;
using System.Text;

namespace SSLMangrComp.Packets
{
    public class ReliableSubscriptionPacket : SubscriptionPacket
    {
        private readonly int _tcpPort;

        public ReliableSubscriptionPacket(ushort dialogId, int tcpPort, int expiry, EntitiesTypes entitiesType, string entitieValues, string events)
        {
            MessageID = 3;
            DialogID = dialogId;
            _tcpPort = tcpPort;
            Expiry = expiry;
            EntitiesType = entitiesType;
            EntitiesValue = entitieValues;
            EventsValue = events;
            // An expiry of zero or less marks a one-time subscription: expiry 0 gives
            // OneTimeSubscription, and expiry 60 gives Subscription.
            if (expiry <= 0)
            {
                PacketSubscriptionType = SubscribtionType.OneTimeSubscription;
            }
            else
            {
                PacketSubscriptionType = SubscribtionType.Subscription;
            }
        }

        /// <summary>
        /// Layout: the message ID byte, the first two bytes of the dialog ID in machine byte order,
        /// then items written by EncodeTLV. Their tags are 1 for expiry, 6 for the TCP port, the
        /// entities type's numeric value for the entities, and 2 for events.
        /// </summary>
        public override byte[] getData()
        {
            var myStream = new MemoryStream();
            myStream.WriteByte(MessageID);
            myStream.Write(BitConverter.GetBytes(DialogID), 0, 2);
            // A negative expiry leaves the expiry item out, while an expiry of 0, as on a cancel
            // packet, is still written. Both the expiry and the port are ints, so BitConverter
            // writes each as 4 bytes.
            if (Expiry >= 0)
            {
                EncodeTLV(myStream, 1, BitConverter.GetBytes(Expiry));
            }

            EncodeTLV(myStream, 6, BitConverter.GetBytes(_tcpPort));
            EncodeTLV(myStream, (byte)EntitiesType, EntitiesValue);

            EncodeTLV(myStream, 2, EventsValue);

            return myStream.ToArray();
        }

        public override string getPacketDescription()
        {
            switch (PacketSubscriptionType)
            {
                case SubscribtionType.Subscription:
                    return "Reliable Subscription Message";
                case SubscribtionType.RefreshSubscription:
                    return "Reliable Refresh Subscription Message";
                case SubscribtionType.CancelSubscription:
                    return "Reliable Cancel Subscription Message";
                case SubscribtionType.OneTimeSubscription:
                    return "Reliable One-Time Subscription Message";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Returns seven name/value rows in the order below; the entities type value stays null for
        /// any type outside the five listed.
        /// </summary>
        public override string[,] GetAllParameters()
        {
            var parms = new string[7, 2];
            parms[0, 0] = "Message ID";
            parms[0, 1] = MessageID.ToString();

            parms[1, 0] = "Dialog ID";
            parms[1, 1] = DialogID.ToString();

            parms[2, 0] = "TCP Port Number";
            parms[2, 1] = _tcpPort.ToString();

            parms[3, 0] = "Expiry (seconds)";
            parms[3, 1] = Expiry.ToString();

            parms[4, 0] = "Entities type";
            switch (EntitiesType)
            {
                case EntitiesTypes.DeviceID:
                    parms[4, 1] = "Device ID";
                    break;
                case EntitiesTypes.DeviceName:
                    parms[4, 1] = "Device Name";
                    break;
                case EntitiesTypes.UserName:
                    parms[4, 1] = "User Name";
                    break;
                case EntitiesTypes.IPv4:
                    parms[4, 1] = "IPv4 Address";
                    break;
                case EntitiesTypes.TalkGroupID:
                    parms[4, 1] = "TalkGroup ID";
                    break;
            }
            ;

            parms[5, 0] = "Entities Values";
            parms[5, 1] = EntitiesValue;

            parms[6, 0] = "Events";
            parms[6, 1] = EventsValue;
            return parms;
        }

        /// <summary>
        /// The object initializer runs after the constructor, so it overrides the kind the
        /// constructor derived from the expiry, and it carries over Type.
        /// </summary>
        public override SubscriptionPacket CreateRefreshSubscription(int newExpiry)
        {
            return new ReliableSubscriptionPacket(DialogID, _tcpPort, newExpiry, EntitiesType, EntitiesValue, EventsValue)
            {
                Type = Type,
                PacketSubscriptionType = SubscribtionType.RefreshSubscription
            };
        }

        public override SubscriptionPacket CreateCancelSubscription()
        {
            // Expiry 0 makes the constructor choose OneTimeSubscription, but the initializer
            // replaces that with CancelSubscription; getData still writes the zero expiry.
            return new ReliableSubscriptionPacket(DialogID, _tcpPort, 0, EntitiesType, EntitiesValue, EventsValue)
            {
                Type = Type,
                PacketSubscriptionType = SubscribtionType.CancelSubscription
            };
        }
    }
}
