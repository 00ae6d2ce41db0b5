/*
 * String keys for MNIS application override rules. Each value is identical to its member name, and
 * all share one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISAppOverrideRulesSet
	{
		public const string MNISAOR_PORT_TYPE = "MNISAOR_PORT_TYPE";

		public const string MNISAOR_UDP_PORT = "MNISAOR_UDP_PORT";

		public const string MNISAOR_DATA_CALL_CONFIRMED_FLAG = "MNISAOR_DATA_CALL_CONFIRMED_FLAG";

		public const string MNISAOR_COMPRESSED_UDP_HEADER_FLAG = "MNISAOR_COMPRESSED_UDP_HEADER_FLAG";
	}
}
