/*
 * Numeric codes for keep-alive, subscription state, subscription type, and entity and attribute
 * kinds used in packet handling.
 */
using System.Runtime.InteropServices;

namespace SSLMangrComp.Packets
{
	public enum KeepAliveType : int
	{
		Request, Ack
	}

	public enum SubscriptionState : int
	{
		Rejected = 1, Accepted = 2, Terminated = 3, RefreshAccepted = 4
	}

	[ComVisible(true)]
	public enum SubscriptionType : int
	{
		/// <summary>
		/// Secure 0, Reliable 1, Unreliable 2; TLSServerListener passes 2 to PacketFactory.
		/// </summary>
		Secure = 0, Reliable, Unreliable
	}
    
	[ComVisible(true)]
    public enum EntitiesTypes : int
	{
		DeviceID=10,
		DeviceName,
		UserName,
		IPv4,
		TalkGroupID = 15,
	}

    public enum AttributeTypes : int
	{
		/// <summary>
		/// Same numbering as EntitiesTypes, with Presence filling 14 between IPv4 13 and
		/// TalkGroupID 15.
		/// </summary>
		DeviceID=10, DeviceName, UserName, IPv4, Presence, TalkGroupID = 15
	}
}
