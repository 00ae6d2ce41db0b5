#if !UNITY && !NETFX_CORE && !WINDOWS_UWP && !UNITY_5 && !UNITY_WEBGL && !UNITY_IOS
#endif

namespace SSLMangrComp.Packets
{
	public enum SubscriptionState
	{
		Rejected = 1,
		Accepted = 2,
		Terminated = 3,
		RefreshAccepted = 4
	}
}
