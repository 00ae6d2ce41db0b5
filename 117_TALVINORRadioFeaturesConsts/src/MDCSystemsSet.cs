/*
 * String keys for MDC system settings, all sharing one key prefix. Readable member names often
 * differ from the key text, so code that matches stored data has to use the values, not the names.
 * The trailing members are named after their raw keys and have no readable alias. As consts, each
 * literal is compiled into its callers, so changing a value means rebuilding them.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MDCSystemsSet
	{
		public const string SystemName = "MDCSYS_MDCSYSALIAS";

		public const string PrimaryID_Hex = "MDCSYS_PRMID";

		public const string PTTIDType = "MDCSYS_PTTIDTYPE";

		public const string PTTSidetone = "MDCSYS_PTTSTTYPE";

		public const string GroupID_Hex = "MDCSYS_GRPID";

		/// <summary>
		/// Unit suffixes such as _ms and _sec exist only in the identifier; the key string records
		/// no unit.
		/// </summary>
		public const string Pretime_ms = "MDCSYS_PRETIME";

		public const string PreambleBitSync = "MDCSYS_PREAMBLETYPE";

		public const string CallAlertType = "MDCSYS_CALTTYPE";

		public const string RadioCheckDecode = "MDCSYS_RDCKDECEN";

		public const string SelCallDecode = "MDCSYS_SELCDECEN";

		public const string AutoResetTimerType = "MDCSYS_ATRSTTMTYPE";

		public const string RemoteMonitorDecode = "MDCSYS_RMDECEN";

		public const string EmergencyRemoteMonitorDecode = "MDCSYS_EMGRM";

		public const string RemoteMonitorDuration_sec = "MDCSYS_RMDUR";

		public const string EmergencyRemoteMonitorDuration_sec = "MDCSYS_EMGRMDUR";

		public const string RepeaterAccessType = "MDCSYS_RACTYPE";

		public const string RepeaterAccessPretime_ms = "MDCSYS_REPACPRETM";

		public const string CriteriaType = "MDCSYS_DOSCRTTYPE";

		public const string CoastDuration_ms = "MDCSYS_DOSCOASTDRT";

		public const string AutoMuteDuration_ms = "MDCSYS_DOSAUTOMUTEDUR";

		public const string FixedRetryWaitTime_sec = "MDCSYS_DOSFIXRETRYTIME";

		public const string AlarmType = "MDCSYS_EMGCYATYPE";

		public const string Mode = "MDCSYS_EMGCYTYPE";

		/// <summary>
		/// The value is RevertChannel's key with _Zone appended, so the zone key and the channel
		/// key differ only by that suffix.
		/// </summary>
		public const string MDCSYS_MDCEMGCYPERS_Zone = "MDCSYS_MDCEMGCYPERS_Zone";

		public const string RevertChannel = "MDCSYS_MDCEMGCYPERS";

		public const string StickyRevert = "MDCSYS_MDCEMRSKYRVT";

		public const string StickyRevertAlert = "MDCSYS_MDCEMRSTKRVTALT";

		/// <summary>
		/// ImpoliteRetries and PoliteRetries map to separate keys whose text differs only by a
		/// leading IM.
		/// </summary>
		public const string ImpoliteRetries = "MDCSYS_IMPLTRET";

		public const string PoliteRetries = "MDCSYS_PLTRET";

		/// <summary>
		/// Cycles, TXCycleTime_sec and RXCycleTime_sec share one key stem, with the count and the
		/// two durations as separate keys.
		/// </summary>
		public const string Cycles = "MDCSYS_EMHOTMICCLCNT";

		public const string TXCycleTime_sec = "MDCSYS_EMHOTMICTXDUR";

		public const string RXCycleTime_sec = "MDCSYS_EMHOTMICRXDUR";

		/// <summary>
		/// The key text is appended to this name because PTTSidetone already maps to a different
		/// key.
		/// </summary>
		public const string PTTSidetone_MDCSYS_EMGCYPTTSTEN = "MDCSYS_EMGCYPTTSTEN";

		/// <summary>
		/// From here to the end of the class, each member is named after its own key text.
		/// </summary>
		public const string MDCSYS_DOSEN = "MDCSYS_DOSEN";

		public const string MDCSYS_MDCCAENC = "MDCSYS_MDCCAENC";

		public const string MDCSYS_LTDPTCTIME = "MDCSYS_LTDPTCTIME";

		public const string MDCSYS_MDCEMGCYADECEN = "MDCSYS_MDCEMGCYADECEN";

		public const string MDCSYS_SDPREAMBLE = "MDCSYS_SDPREAMBLE";

		public const string MDCSYS_EMPTTIDEN = "MDCSYS_EMPTTIDEN";

		public const string MDCSYS_EMGCYLMTPTIME = "MDCSYS_EMGCYLMTPTIME";

		public const string MDCSYS_RMM = "MDCSYS_RMM";

		public const string MDCSYS_TOGGLE_RADIO_WIDE_ID = "MDCSYS_TOGGLE_RADIO_WIDE_ID";
	}
}
