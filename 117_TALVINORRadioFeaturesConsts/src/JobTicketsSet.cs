/*
 * String keys for job ticket settings. The values use two different prefixes, so this feature's
 * keys cannot be found by prefix alone.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsSet
	{
		public const string DeleteAll = "SURC_DELETEALLJOBTICKETS";

		public const string Server_ID = "NETSET_JOBTICKETSERVERID";

		public const string Server_IP = "NETSET_JOBTICKETGATEWAYIPADDRESS";

		public const string Port = "NETSET_JOBTICKETMESSAGEEXTERNALUDPPORT";

		public const string NewProtocol = "SURC_ENHANCEDJOBTICKETENABLE";
	}
}
