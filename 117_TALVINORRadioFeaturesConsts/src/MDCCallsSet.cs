/*
 * String keys for MDC call entries, mapping readable names onto keys that share one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MDCCallsSet
	{
		public const string ContactName = "AU_CALLALIAS";

		public const string CallID_Hex = "AU_CALLLSTID";

		public const string MDCSystem = "AU_MDCSYS";

		/// <summary>
		/// The value is RevertChannel's key with _Zone appended, so the two differ only by that
		/// suffix.
		/// </summary>
		public const string AU_RVRTPERS_Zone = "AU_RVRTPERS_Zone";

		public const string RevertChannel = "AU_RVRTPERS";

		public const string StripTPL_DPL = "AU_SPTPLDPL";

		public const string CallType = "AU_CALLTYPE";

		public const string AU_TONE = "AU_TONE";
	}
}
