/*
 * Link modes, serialized by member name; TLSServerWatcher sets Secure.
 */
using System;
using System.Runtime.Serialization;

namespace SSLMangrComp.Packets
{
    [Serializable]
	[DataContract]
    public enum SubscriptionType
    {
		[EnumMember]
		Secure,
		[EnumMember]
		Reliable,
		[EnumMember]
		Unreliable
    };
}
