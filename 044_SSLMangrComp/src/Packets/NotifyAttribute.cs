/*
 * Plain holder that pairs an attribute type with its string value.
 */
using System;

namespace SSLMangrComp.Packets
{
    public class NotifyAttribute
    {
        public AttributeTypes AttributeType { get; set; }
        public string Attribute { get; set; }
    }
}
