#if !UNITY && !NETFX_CORE && !WINDOWS_UWP && !UNITY_5 && !UNITY_WEBGL && !UNITY_IOS
#endif
using System.Runtime.Serialization;

namespace SSLMangrComp.Packets
{
	[DataContract]
	public enum EntitiesTypes
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		DeviceID = 10,
		[EnumMember]
		DeviceName = 11,
		[EnumMember]
		UserName = 12,
		[EnumMember]
		IPv4 = 13,
		[EnumMember]
		TalkGroupID = 15
	}
}
