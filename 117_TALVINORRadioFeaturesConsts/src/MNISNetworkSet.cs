/*
 * String keys for MNIS network settings, mostly port numbers, plus one enable flag. Each value is
 * identical to its member name and shares one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISNetworkSet
	{
		public const string MNISNW_CAI_INDIVIDUAL_NETWORK_ID = "MNISNW_CAI_INDIVIDUAL_NETWORK_ID";

		public const string MNISNW_CAI_GROUP_NETWORK_ID = "MNISNW_CAI_GROUP_NETWORK_ID";

		public const string MNISNW_TMS_UDP_PORT_ID = "MNISNW_TMS_UDP_PORT_ID";

		public const string MNISNW_TELEMETRY_UDP_PORT_ID = "MNISNW_TELEMETRY_UDP_PORT_ID";

		public const string MNISNW_LRRP_SERVER_PORT = "MNISNW_LRRP_SERVER_PORT";

		public const string MNISNW_BM_UDP_PORT_ID = "MNISNW_BM_UDP_PORT_ID";

		/// <summary>
		/// The three user-defined port keys differ only by their trailing digit.
		/// </summary>
		public const string MNISNW_USER_DEFINED_PORT1 = "MNISNW_USER_DEFINED_PORT1";

		public const string MNISNW_USER_DEFINED_PORT2 = "MNISNW_USER_DEFINED_PORT2";

		public const string MNISNW_USER_DEFINED_PORT3 = "MNISNW_USER_DEFINED_PORT3";

		/// <summary>
		/// The XCMP data enable flag and the XCMP data server port are stored under separate keys.
		/// </summary>
		public const string MNISNW_XCMP_DATA_ENABLE_FLAG = "MNISNW_XCMP_DATA_ENABLE_FLAG";

		public const string MNISNW_XCMP_DATA_SERVER_PORT = "MNISNW_XCMP_DATA_SERVER_PORT";

		public const string MNISNW_MNIS_TCP_SERVER_PORT = "MNISNW_MNIS_TCP_SERVER_PORT";

		public const string MNISNW_VOICE_SERVER_TCP_PORT = "MNISNW_VOICE_SERVER_TCP_PORT";

		public const string MNISNW_VOICE_LISTENER_UDP_PORT = "MNISNW_VOICE_LISTENER_UDP_PORT";

		/// <summary>
		/// Differs from JobTicketsSet.Port's key only by prefix, so the two are separate keys and
		/// are looked up separately.
		/// </summary>
		public const string MNISNW_JOBTICKETMESSAGEEXTERNALUDPPORT = "MNISNW_JOBTICKETMESSAGEEXTERNALUDPPORT";
	}
}
