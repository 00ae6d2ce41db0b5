/*
 * Attribute type codes, numbered 10 to 15, then CSBK at 29.
 */
namespace SSLMangrComp.Packets
{
	public enum AttributeTypes
	{
		DeviceID = 10,
		DeviceName = 11,
		UserName = 12,
		IPv4 = 13,
		Presence = 14,
		TalkGroupID = 15,
		CSBK = 29
	}
}
