using System;
using System.Runtime.Serialization;

namespace SSLMangrComp
{
    /// <summary>
    /// RequestEvent
    /// Contains event types, for PessageTag packets
    /// </summary>
    [Serializable]
    [DataContract]
    public enum RequestEvent
    {
        /// <summary>
        /// Members have no explicit values, so reordering changes their serialized numbers.
        /// </summary>
        [EnumMember]
		Ack,
        [EnumMember]
		Presence,
        [EnumMember]
		Absence,
        [EnumMember]
		Unknown
    }
}
