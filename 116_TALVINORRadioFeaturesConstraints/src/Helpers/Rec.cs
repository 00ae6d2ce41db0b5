/*
 * Groups record field names by record under nested static classes, so a caller writes
 * Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEK. Each value equals its constant name.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Field names per record the constraints name.
    /// </summary>
    internal static class Rec
    {
        public static class BRPC_DPPPRECFG_Field
        {
            public const string BRPC_DPPPRECFGCALLTYPE = "BRPC_DPPPRECFGCALLTYPE";
            public const string BRPC_DPPPRECFGEN = "BRPC_DPPPRECFGEN";
            public const string BRPC_PHONEALLCALLEN = "BRPC_PHONEALLCALLEN";
        }
        /// <summary>
        /// The nested class names exist only at compile time, and only the constant values inside
        /// them reach the data.
        /// </summary>
        public static class OTARKeys_Rec_StrField
        {
            public const string OPC_OTARACTIVETEK = "OPC_OTARACTIVETEK";
            public const string OPC_OTARACTIVETEKKID = "OPC_OTARACTIVETEKKID";
        }
        /// <summary>
        /// The OneTouchAccessItems names are split over three nested classes, and each name must be
        /// taken from the class that holds it; for example, OTC_CALLTYPE is only in the ListField
        /// class.
        /// </summary>
        public static class OneTouchAccessItems_Rec_ListField
        {
            public const string OTC_5TONEBTN = "OTC_5TONEBTN";
            public const string OTC_CALLMODETYPE = "OTC_CALLMODETYPE";
            public const string OTC_CALLTYPE = "OTC_CALLTYPE";
            public const string OTC_STSMSGIDX = "OTC_STSMSGIDX";
            public const string OTC_STTMSGONETCHIN = "OTC_STTMSGONETCHIN";
        }
        public static class OneTouchAccessItems_Rec_ListPRefField
        {
            public const string OTC_DMR3STATUSMESSAGELISTENTRYITEM = "OTC_DMR3STATUSMESSAGELISTENTRYITEM";
            public const string OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS = "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS";
            public const string OTC_HMREVTITEM = "OTC_HMREVTITEM";
            /// <summary>
            /// OTC_HMREVTITEM_Zone ends in mixed case, so it differs from an all-upper spelling in
            /// an ordinal comparison.
            /// </summary>
            public const string OTC_HMREVTITEM_Zone = "OTC_HMREVTITEM_Zone";
        }
        public static class OneTouchAccessItems_Rec_ListRefField
        {
            public const string OTC_TXTMSGITEM = "OTC_TXTMSGITEM";
            public const string OTC_UCLITEM = "OTC_UCLITEM";
        }
        public static class PCRLanguageList_Rec_StrField
        {
            /// <summary>
            /// LanguageID is the only value here without an upper-case prefix.
            /// </summary>
            public const string LanguageID = "LanguageID";
        }
    }
}
