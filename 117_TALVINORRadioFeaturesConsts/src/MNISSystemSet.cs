/*
 * String keys for MNIS system settings. Most members are named after their own key text, which
 * shares one prefix. Two exceptions use readable names: PrivacyType, and MNISENABLE, whose key
 * uses a different prefix. Numbered call monitor entries each pair an IP key with a UDP port key.
 * Each is a const, so changing a value means rebuilding every caller.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSystemSet
	{
		public const string MNISSYS_SITE_ID = "MNISSYS_SITE_ID";

		public const string MNISSYS_SYS_CONFIG = "MNISSYS_SYS_CONFIG";

		public const string MNISSYS_GATEWAY_CAI_ID = "MNISSYS_GATEWAY_CAI_ID";

		public const string MNISSYS_MNIS_SERVER_ID = "MNISSYS_MNIS_SERVER_ID";

		public const string MNISSYS_TUNNEL_CONFIGURATION = "MNISSYS_TUNNEL_CONFIGURATION";

		public const string MNISSYS_GATEWAY_LE_PORT = "MNISSYS_GATEWAY_LE_PORT";

		/// <summary>
		/// This flag key is stored separately from the gateway port key above it.
		/// </summary>
		public const string MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG = "MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG";

		public const string MNISSYS_TRANSMISSION_TOT = "MNISSYS_TRANSMISSION_TOT";

		public const string MNISSYS_REQUEST_CSBK_DATA_FLAG = "MNISSYS_REQUEST_CSBK_DATA_FLAG";

		/// <summary>
		/// One of only two members here whose name is not its own key text.
		/// </summary>
		public const string PrivacyType = "MNISSYS_PRIVACY_TYPE";

		public const string MNISSYS_ENHANCED_PRIVACY_KEY = "MNISSYS_ENHANCED_PRIVACY_KEY";

		public const string MNISSYS_MNIS_IP = "MNISSYS_MNIS_IP";

		public const string MNISSYS_GATEWAY_PEER_ID = "MNISSYS_GATEWAY_PEER_ID";

		public const string MNISSYS_INTERMEDIARY_IP_ADDR = "MNISSYS_INTERMEDIARY_IP_ADDR";

		public const string MNISSYS_INTERMEDIARY_UDP_PORT = "MNISSYS_INTERMEDIARY_UDP_PORT";

		public const string MNISSYS_REDUNDANCY_GROUP_ID = "MNISSYS_REDUNDANCY_GROUP_ID";

		public const string MNISSYS_NETWORK_ID = "MNISSYS_NETWORK_ID";

		public const string MNISSYS_AUTOMATIC_DEREGISTRATION_TIMER = "MNISSYS_AUTOMATIC_DEREGISTRATION_TIMER";

		public const string MNISSYS_ENABLE_TUNNEL_FLAG = "MNISSYS_ENABLE_TUNNEL_FLAG";

		public const string MNISSYS_VOICE_PRIVATE_CALL_HANG_TIME = "MNISSYS_VOICE_PRIVATE_CALL_HANG_TIME";

		public const string MNISSYS_VOICE_GROUP_CALL_HANG_TIME = "MNISSYS_VOICE_GROUP_CALL_HANG_TIME";

		public const string MNISSYS_VOICE_EMERGENCY_CALL_HANG_TIME = "MNISSYS_VOICE_EMERGENCY_CALL_HANG_TIME";

		/// <summary>
		/// Each call monitor application has an IP key and a UDP port key, numbered 1 to 3.
		/// </summary>
		public const string MNISSYS_CALL_MONITOR_APPLICATION1_IP = "MNISSYS_CALL_MONITOR_APPLICATION1_IP";

		public const string MNISSYS_CALL_MONITOR_APPLICATION1_UDPPORT = "MNISSYS_CALL_MONITOR_APPLICATION1_UDPPORT";

		public const string MNISSYS_CALL_MONITOR_APPLICATION2_IP = "MNISSYS_CALL_MONITOR_APPLICATION2_IP";

		public const string MNISSYS_CALL_MONITOR_APPLICATION2_UDPPORT = "MNISSYS_CALL_MONITOR_APPLICATION2_UDPPORT";

		public const string MNISSYS_CALL_MONITOR_APPLICATION3_IP = "MNISSYS_CALL_MONITOR_APPLICATION3_IP";

		public const string MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT = "MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT";

		/// <summary>
		/// The value uses a different prefix from the rest of this class, so a prefix search for
		/// MNIS system keys will miss it.
		/// </summary>
		public const string MNISENABLE = "DMR3SYS_MNISENABLE";

		public const string MNISSYS_PHONECALLSYSTEMTYPE = "MNISSYS_PHONECALLSYSTEMTYPE";

		public const string MNISSYS_FNETYPE = "MNISSYS_FNETYPE";

		public const string MNISSYS_GW_TALKPATH_LIMIT = "MNISSYS_GW_TALKPATH_LIMIT";
	}
}
