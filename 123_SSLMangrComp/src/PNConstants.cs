#if !UNITY && !NETFX_CORE && !WINDOWS_UWP && !UNITY_5 && !UNITY_WEBGL && !UNITY_IOS
#endif
using SSLMangrComp.ConnectionLayer;

namespace SSLMangrComp
{
    public static class PNConstants
    {
        public const int RADIO_STATUS_UNKNOWN = 0;
        public const int RADIO_STATUS_PRESENT = 1;
        public const int RADIO_STATUS_ABSENT = 2;
        public const int RADIO_STATUS_TIMEOUT = -7;
        public const int SUBSCRIPTION_TIMEOUT_NEVER = 2144448000;
        
    }
}
