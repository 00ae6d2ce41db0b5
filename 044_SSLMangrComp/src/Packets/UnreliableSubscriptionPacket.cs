/*
 * Builds the unreliable subscription request (message ID 0x01): dialog ID, optional expiry, entity
 * filter and event list, with no TCP port. Unlike the reliable variant, the constructor never sets
 * the kind, so a new packet keeps the enum default, Subscription, whatever its expiry. Refresh and
 * cancel copies set their kind through object initializers.
 */
using SSLMangrComp.Packets;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SSLMangrComp.Packets
{
    public class UnreliableSubscriptionPacket : SubscriptionPacket
    {
        public UnreliableSubscriptionPacket(UInt16 dialogID, int Expiry, EntitiesTypes entitiesType, string entitieValues, string events)
        {
            m_messageID = 0x01; 
            m_dialogID = dialogID;
            m_expiry = Expiry;
            m_entitiesType = entitiesType;
            m_entitiesValue = entitieValues;
            m_eventsValue = events;
        }

        public override byte[] getData()
        {
            

            MemoryStream msgBuffer = new MemoryStream();

            msgBuffer.WriteByte(m_messageID);
            // The dialog ID takes two bytes in the platform's byte order.
            msgBuffer.Write(BitConverter.GetBytes(m_dialogID), 0, 2);

            // A negative expiry drops the 0x01 TLV entirely; zero is still sent as four bytes.
            if(m_expiry >= 0)
                EncodeTLV(msgBuffer, 0x01, BitConverter.GetBytes(m_expiry));

            // The tag is the entity type's enum value, and the value is UTF-16. For example,
            // "dev1" is encoded with length byte 8.
            EncodeTLV(msgBuffer, (byte)m_entitiesType, m_entitiesValue);
            // Events use tag 0x02 and the same UTF-16 encoding, so their length limit is also 255
            // bytes.
            EncodeTLV(msgBuffer, 0x02, m_eventsValue);

            return msgBuffer.ToArray();

        }
        
        public override string getPacketDescription()
        {
            switch(m_subscriptionType)
            {

                case SubscribtionType.Subscription: return "Unreliable Subscription Message"; 
                case SubscribtionType.RefreshSubscription: return "Unreliable Refresh Subscription Message"; 
                case SubscribtionType.CancelSubscription: return "Unreliable Cancel Subscription Message"; 
                case SubscribtionType.OneTimeSubscription: return "Unreliable One-Time Subscription Message"; 
                default: return "Unknown"; 

            }
        }


        public override string[,] GetAllParameters()
        {
            // Six label/value rows; an entities type outside the five listed cases leaves row 3's
            // value null.
            string[,] retVal = new string[6, 2]; 
            retVal[0, 0] = "Message ID"; retVal[0, 1] = this.m_messageID.ToString();
            retVal[1, 0] = "Dialog ID"; retVal[1, 1] = this.m_dialogID.ToString();
            retVal[2, 0] = "Expiry (seconds)"; retVal[2, 1] = this.m_expiry.ToString();
            retVal[3, 0] = "Entities type"; 
            switch(this.m_entitiesType)
            {
                case EntitiesTypes.DeviceID: retVal[3, 1] = "Device ID"; break;
                case EntitiesTypes.DeviceName: retVal[3, 1] = "Device Name"; break;
                case EntitiesTypes.UserName: retVal[3, 1] = "User Name"; break;
                case EntitiesTypes.IPv4: retVal[3, 1] = "IPv4 Address"; break;
                case EntitiesTypes.TalkGroupID: retVal[3, 1] = "TalkGroup ID"; break;
            }
            retVal[4, 0] = "Entities Values"; retVal[4, 1] = this.m_entitiesValue;
            retVal[5, 0] = "Events"; retVal[5, 1] = this.m_eventsValue;
            return retVal; 
        }




        public override SubscriptionPacket CreateRefreshSubscription(int newExpiry)
        {
            // Copies the dialog ID, filter and Type. The initializer overrides the kind after
            // construction, marking the copy as a refresh.
            return new UnreliableSubscriptionPacket(m_dialogID, newExpiry, m_entitiesType, this.m_entitiesValue, this.m_eventsValue) { Type = this.Type, m_subscriptionType = SubscribtionType.RefreshSubscription };
        }

        public override SubscriptionPacket CreateCancelSubscription()
        {
            // A cancel carries expiry 0, so getData still writes the expiry TLV with value zero.
            return new UnreliableSubscriptionPacket(m_dialogID, 0, m_entitiesType, this.m_entitiesValue, this.m_eventsValue) { Type = this.Type, m_subscriptionType = SubscribtionType.CancelSubscription };
        }
    }
}
