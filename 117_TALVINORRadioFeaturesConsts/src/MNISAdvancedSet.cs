/*
 * String keys for advanced MNIS options; each value is identical to its member name.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISAdvancedSet
	{
		public const string MNISADV_UNCONFIRMED_DATA_CALL = "MNISADV_UNCONFIRMED_DATA_CALL";

		public const string MNISADV_IP_UDP_HEADER_COMPRESSION = "MNISADV_IP_UDP_HEADER_COMPRESSION";
	}
}
