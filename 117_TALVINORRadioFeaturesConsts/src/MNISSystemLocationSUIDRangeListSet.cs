/*
 * String keys for the lower and upper bounds of a location SUID range.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSystemLocationSUIDRangeListSet
	{
		public const string Min = "LOCATION_SUID_RANGE_MIN";

		public const string Max = "LOCATION_SUID_RANGE_MAX";
	}
}
