/*
 * Builds message ID 1, a subscription request without a TCP port, and derives refresh and cancel
 * copies that keep the same dialog, entities and events. getData serializes the fields, while
 * getPacketDescription and GetAllParameters give readable forms for display.
 */
using System;
using System.IO;
using System.Text;

namespace SSLMangrComp.Packets
{
    public class UnreliableSubscriptionPacket : SubscriptionPacket
    {
        /// <summary>
        /// The subscription kind is not derived from the expiry here, so a new packet stays
        /// Subscription even with expiry 0 or less; only the Create methods change it. The
        /// parameter named Expiry hides the field, hence this.Expiry.
        /// </summary>
        public UnreliableSubscriptionPacket(ushort dialogID, int Expiry, EntitiesTypes entitiesType, string entitieValues, string events)
        {
            MessageID = 1;
            DialogID = dialogID;
            this.Expiry = Expiry;
            EntitiesType = entitiesType;
            EntitiesValue = entitieValues;
            EventsValue = events;
        }

        /// <summary>
        /// Same layout as the reliable packet without the port. It writes the message ID byte and
        /// the first two dialog ID bytes. A 4-byte expiry item with tag 1 follows, but only when
        /// expiry is 0 or more. Then come the entities item, tagged with the entities type's
        /// numeric value, and the events item with tag 2.
        /// </summary>
        public override byte[] getData()
        {
            var myStream = new MemoryStream();
            myStream.WriteByte(MessageID);
            myStream.Write(BitConverter.GetBytes(DialogID), 0, 2);
            if (Expiry >= 0)
            {
                EncodeTLV(myStream, 1, BitConverter.GetBytes(Expiry));
            }

            EncodeTLV(myStream, (byte)EntitiesType, EntitiesValue);
            EncodeTLV(myStream, 2, EventsValue);

            return myStream.ToArray();
        }

        public override string getPacketDescription()
        {
            switch (PacketSubscriptionType)
            {
                case SubscribtionType.Subscription:
                    return "Unreliable Subscription Message";
                case SubscribtionType.RefreshSubscription:
                    return "Unreliable Refresh Subscription Message";
                case SubscribtionType.CancelSubscription:
                    return "Unreliable Cancel Subscription Message";
                case SubscribtionType.OneTimeSubscription:
                    return "Unreliable One-Time Subscription Message";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Six name/value rows; the entities type value stays null for any type outside the five
        /// listed.
        /// </summary>
        public override string[,] GetAllParameters()
        {
            var parms = new string[6, 2];
            parms[0, 0] = "Message ID";
            parms[0, 1] = MessageID.ToString();

            parms[1, 0] = "Dialog ID";
            parms[1, 1] = DialogID.ToString();

            parms[2, 0] = "Expiry (seconds)";
            parms[2, 1] = Expiry.ToString();

            parms[3, 0] = "Entities type";
            switch (EntitiesType)
            {
                case EntitiesTypes.DeviceID:
                    parms[3, 1] = "Device ID";
                    break;
                case EntitiesTypes.DeviceName:
                    parms[3, 1] = "Device Name";
                    break;
                case EntitiesTypes.UserName:
                    parms[3, 1] = "User Name";
                    break;
                case EntitiesTypes.IPv4:
                    parms[3, 1] = "IPv4 Address";
                    break;
                case EntitiesTypes.TalkGroupID:
                    parms[3, 1] = "TalkGroup ID";
                    break;
            };

            parms[4, 0] = "Entities Values";
            parms[4, 1] = EntitiesValue;

            parms[5, 0] = "Events";
            parms[5, 1] = EventsValue;
            return parms;
        }

        /// <summary>
        /// The initializer runs after the constructor, setting the kind to RefreshSubscription and
        /// copying Type.
        /// </summary>
        public override SubscriptionPacket CreateRefreshSubscription(int newExpiry)
        {
            var psp = new UnreliableSubscriptionPacket(DialogID, newExpiry, EntitiesType, EntitiesValue, EventsValue)
            {
                Type = Type,
                PacketSubscriptionType = SubscribtionType.RefreshSubscription
            };
            return psp;
        }

        public override SubscriptionPacket CreateCancelSubscription()
        {
            // A cancel carries expiry 0, which getData still writes because only negative expiries
            // are left out.
            var psp = new UnreliableSubscriptionPacket(DialogID, 0, EntitiesType, EntitiesValue, EventsValue)
            {
                Type = Type,
                PacketSubscriptionType = SubscribtionType.CancelSubscription
            };
            return psp;
        }
    }
}
