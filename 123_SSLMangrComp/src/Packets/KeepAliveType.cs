/*
 * Keep-alive exchange kinds: a request is 0 and its acknowledgement is 1.
 */
namespace SSLMangrComp.Packets
{
	public enum KeepAliveType
	{
		Request = 0,
		Ack = 1
	}
}
