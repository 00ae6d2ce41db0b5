using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of Bridge Settings feature
    /// </summary>
    [Serializable]
    public static class BridgeSettingsSet
    {
        /// <summary>
        /// Capacity Max Bridge Enable field FID
        /// </summary>
        public const string CapacityMaxBridgeEnable = "CMB_ENABLED";

        /// <summary>
        /// Capacity Max Bridge ID FID
        /// </summary>
        public const string CMB_ID = "CMB_ID";

        /// <summary>
        /// Capacity Max Log Size Limit in MB FID
        /// </summary>
        public const string LogSizeLimitMB = "LOG_LIMIT_MB";

        /// <summary>
        /// Capacity Max Active BridgedVoice Talkpaths Limit FID
        /// </summary>
        public const string ActiveBridgedVoiceTalkpathLimit = "BRIDGE_TALKPATHS";

        /// <summary>
        /// Capacity Max Licensing Server Available FID
        /// </summary>
        public const string LicensingServerAvailable = "LICENSING_SERVER_ONLINE_MODE";

        /// <summary>
        /// Capacity Max Licensing Proxy Server Enable FID
        /// </summary>
        public const string LicensingProxyServerEnable = "LICENSING_PROXY_REQUIRED";

        /// <summary>
        /// Proxy Server Address FID
        /// </summary>
        public const string LicensingProxyServerAddress = "LICENSING_PROXY_SERVER_URL";

        /// <summary>
        /// Licensing Proxy Server Port FID
        /// </summary>
        public const string LicensingProxyServerPort = "LICENSING_PROXY_SERVER_PORT";

        /// <summary>
        /// Licensing Proxy Server Authorization FID
        /// </summary>
        public const string LicensingProxyServerAuthorization = "LICENSING_PROXY_AUTHORIZATION_REQUIRED";

        /// <summary>
        /// Licensing Proxy Server Authorization Type FID
        /// </summary>
        public const string LicensingProxyServerAuthorizationType = "LICENSING_PROXY_AUTHORIZATION_TYPE";

        /// <summary>
        /// Licensing Proxy Server Username FID
        /// </summary>
        public const string LicensingProxyServerUsername = "LICENSING_PROXY_SERVER_USERNAME";

        /// <summary>
        /// Licensing Proxy Server Field FID
        /// </summary>
        public const string LicensingProxyServerField = "LICENSING_PROXY_SERVER_PASSWORD";

        /// <summary>
        /// IP Address of the VRC Gateway
        /// </summary>
        public const string VRCGatewayIP = "VRC_IP_ADDRESS";

        /// <summary>
        /// TCP Port of the VRC Gateway
        /// </summary>
        public const string VRCGatewayServerPort = "VRC_TCP_Port";

        /// <summary>
        /// Inbound Voice Port of the VRC Gateway
        /// </summary>
        public const string InboundVRCGatewayVoicePort = "VRC_AUDIO_RECEIVE_PORT";

        /// <summary>
        /// OutBound Voice Port of the VRC Gateway
        /// </summary>
        public const string OutboundVRCGatewayVoicePort = "VRC_AUDIO_SEND_PORT";

        /// <summary>
        /// IP address of XRT server
        /// </summary>
        public const string XRTIP = "XRT_IP_ADDRESS";

        /// <summary>
        /// Username of XRT server
        /// </summary>
        public const string XRTUserName = "XRT_USERNAME";

        /// <summary>
        /// Password of XRT server
        /// </summary>
        public const string XRTField = "XRT_PASSWORD";

        /// <summary>
        /// TCP Port of XRT server
        /// </summary>
        public const string XRTClientTCPPort = "XRT_TCP_PORT";

        /// <summary>
        /// Inbound Voice port of XRT server
        /// </summary>
        public const string InboundXRTVoicePort = "XRT_AUDIO_RECEIVE_PORT";

        /// <summary>
        /// Outbound Voice port for XRT Server
        /// </summary>
        public const string OutboundXRTVoicePort = "XRT_AUDIO_SEND_PORT";
    }
}
