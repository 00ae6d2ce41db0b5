/*
 * Parses a notify packet from raw bytes into header fields, a subscription state, an expiry, an
 * optional entity, an event and a list of tagged attributes, then exposes them as name/value rows
 * for display. The constructor reads an optional two-byte length prefix, a one-byte message ID and
 * a two-byte dialog ID, then walks tag-length-value records until the buffer ends. Event text goes
 * through a setter that turns "0", "1" and "2" into readable names. GetAllParameters sizes its
 * array from the same conditions it uses to fill it, so both must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SSLMangrComp.Packets
{
    public class Notify : PacketBase
    {

        /// <summary>
        /// Backing field for Event; writing it directly skips the setter's name mapping.
        /// </summary>
        public string ev;
        public byte[] Data { get; set; }
        public UInt16 MessageLength { get; set; }
        public UInt32 Expires { get; set; }
        /// <summary>
        /// Filled only through AddAtribute during parsing, so GetAllParameters lists attributes in
        /// the order they appear in the bytes.
        /// </summary>
        private List<NotifyAttribute> attributes = new List<NotifyAttribute>();
        public SubscriptionState SubscriptionState { get; set; }
        public EntitiesTypes EntityType { get; set; }
        public string Entities { get; set; }
        public void AddAtribute(NotifyAttribute a)
        {
            attributes.Add(a); 
        }

        /// <summary>
        /// lengthbytes must be 0 or 2; with 2, the first two bytes become MessageLength in
        /// BitConverter's machine byte order, and every later offset shifts by lengthbytes.
        /// </summary>
        public Notify(byte[] data, UInt16 lengthbytes)
        {

            if (lengthbytes != 0 && lengthbytes != 2) throw new ArgumentException("Invalid lengthbytes!!!");
            
            if (lengthbytes == 0) MessageLength = 0;
            else MessageLength = BitConverter.ToUInt16(data, 0);
        
            Data = data;
            MessageID = data[lengthbytes];
            DialogID = BitConverter.ToUInt16(data, lengthbytes + 1);
            // Records begin after the message ID and dialog ID, so with lengthbytes 2 the first
            // tag sits at offset 5.
            int i = lengthbytes + 3;

            bool entityInserted = false;
            while (i < data.Length)
            {


                byte tag = data[i];
                switch (tag)
                {
                    case 0x03:
                        // Tag 0x03 is always consumed as three bytes, with the state in the third;
                        // the second byte is not used as a length.
                        SubscriptionState = (SubscriptionState)data[i + 2];
                        i += 3;
                        break;
                    case 0x01:
                        long expires = 0;
                        // Expiry bytes are little-endian, and the second byte gives their count: a
                        // count of 2 with bytes 0x10 0x0E gives 16 + 14*256 = 3600.
                        for (int j = 0; j < data[i + 1]; j++)
                        {
                            expires += (long)data[i + 2 + j] * (long)Math.Pow(2, j * 8);
                        }
                        Expires = (UInt32)expires;
                        i += (UInt16)(data[i + 1] + 2);
                        break;
                    case 0x0A:
                    case 0x0B:
                    case 0x0C:
                    case 0x0D:
                    case 0x0E:
                    case 0x0F:
                        // Only the first tag from 0x0A to 0x0F other than 0x0E becomes the entity;
                        // 0x0E and any later entity tags are kept as attributes. Lengths count
                        // bytes, so n UTF-16 characters take 2n.
                        if (data[i] != 0x0E && !entityInserted)
                        {
                            EntityType = (EntitiesTypes)data[i];
                            int l = (int)data[i+1];
                            Entities = Encoding.Unicode.GetString(data, i + 2, l);
                            entityInserted = true; 
                            i += (UInt16)(data[i + 1] + 2);
                        }
                        else 
                        {
                            NotifyAttribute no = new NotifyAttribute();
                            no.AttributeType = (AttributeTypes)data[i];
                            int k = (int)data[i+1];
                            no.Attribute = Encoding.Unicode.GetString(data, i + 2, k);
                            AddAtribute(no);
                            i += (UInt16)(data[i + 1] + 2);
                        }
                        break;
                    case 0x02:
                        int eventLength = (int)data[i+1];
                        // Assigning through the Event setter stores "1" as "Present".
                        Event = Encoding.Unicode.GetString(data, i+2, eventLength);
                        i += (UInt16)(data[i + 1] + 2);
                        break;
                    default:

                        // Any unrecognised tag aborts construction, so no partly parsed packet is
                        // returned.
                        throw new ArgumentException("Invalid packet!!!");

                }
                
            
            }

        }

        public string Event
        {
            get { return ev; }
            set
            {
                switch (value)
                {
                    case "0": { ev = "Ack"; break; }
                    case "1": { ev = "Present"; break; }
                    case "2": { ev = "Absent"; break; }
                    default: { ev = value; break; }
                }
            }
        }

        public override byte[] getData()
        {
            return Data; 
        }

        public override string getPacketDescription()
        {
            // A zero MessageLength, whether there was no prefix or the prefix held zero, is
            // described as unreliable.
            if (this.MessageLength == 0) return "Unreliable Notify Message"; 
            return "Reliable Notify Message"; 
        }

        public override string[,] GetAllParameters()
        {
            // Five fixed rows, plus one for the event, two for an entity and one per attribute.
            // With a length prefix, an event, an entity and 2 attributes, that gives 5+1+2+2+1 =
            // 11.
            int len = 5 + (string.IsNullOrEmpty(this.Event) ? 0 : 1) + ((int)this.EntityType > 0 ? 2 : 0) + this.attributes.Count;
            if (this.MessageLength != 0) len++;
            
            string[,] retVal = new string[len, 2];
            int k = 0;
            if (this.MessageLength != 0)
            {
                retVal[k, 0] = "Message Length";
                retVal[k++, 1] = this.MessageLength.ToString();
            }
            retVal[k, 0] = "Message ID"; retVal[k++, 1] = MessageID.ToString();
            retVal[k, 0] = "Dialog ID"; retVal[k++, 1] = DialogID.ToString();
            retVal[k, 0] = "Expires (seconds)"; retVal[k++, 1] = this.Expires.ToString();
            // This flag comes from MessageID, not from MessageLength, which is what
            // getPacketDescription uses.
            retVal[k, 0] = "Reliable "; retVal[k++, 1] = ((MessageID != 0x02 ? true : false)).ToString();
            retVal[k, 0] = "Subscription State"; retVal[k++, 1] = SubscriptionState.ToString();
            if ((int)this.EntityType > 0)
            {
                retVal[k, 0] = "Entity Type"; retVal[k++, 1] = this.EntityType.ToString();
                retVal[k, 0] = "Entity"; retVal[k++, 1] = this.Entities;
            }
            if (!string.IsNullOrEmpty(this.Event))
            {
                retVal[k, 0] = "Event"; retVal[k++, 1] = this.Event;
            }
            foreach (NotifyAttribute attr in this.attributes)
            {
                retVal[k, 0] = "Attribute(" + attr.AttributeType.ToString() + ")";
                retVal[k++, 1] = attr.Attribute;
            }
            
            return retVal;
        }
    }
}
