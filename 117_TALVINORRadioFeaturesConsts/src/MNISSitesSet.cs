/*
 * String keys for MNIS site entries: system, site and a GPS coordinates flag.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSitesSet
	{
		public const string MNISSITE_DMR3SYSTEM = "MNISSITE_DMR3SYSTEM";

		public const string MNISSITE_SITE = "MNISSITE_SITE";

		public const string MNISSITE_GPS_COORDINATES_FLAG = "MNISSITE_GPS_COORDINATES_FLAG";
	}
}
