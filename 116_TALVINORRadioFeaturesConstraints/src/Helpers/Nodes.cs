/*
 * Supplies the names of the fields that constraints are hosted on, as string constants whose
 * values equal their names. They are grouped by prefix and kept in ordinal order.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the fields the constraints host on.
    /// </summary>
    internal static class Nodes
    {
        /// <summary>
        /// The three INDOORLOCATIONDLH_ names share one prefix, but the enable flag and the on and
        /// off scan interval times are separate keys.
        /// </summary>
        public const string INDOORLOCATIONDLH_INDOORLOCATIONENABLE = "INDOORLOCATIONDLH_INDOORLOCATIONENABLE";
        public const string INDOORLOCATIONDLH_SCANINTERVALOFFTIME = "INDOORLOCATIONDLH_SCANINTERVALOFFTIME";
        public const string INDOORLOCATIONDLH_SCANINTERVALONTIME = "INDOORLOCATIONDLH_SCANINTERVALONTIME";
        public const string MNISAOR_PORT_TYPE = "MNISAOR_PORT_TYPE";
        public const string MNISAOR_UDP_PORT = "MNISAOR_UDP_PORT";
        public const string MNISFWDR_HOST_IP = "MNISFWDR_HOST_IP";
        public const string MNISFWDR_PORT_TYPE = "MNISFWDR_PORT_TYPE";
        public const string MNISFWDR_UDP_PORT = "MNISFWDR_UDP_PORT";
        /// <summary>
        /// The UDP port names of the MNISNW_ group end in either _PORT_ID or _PORT, so each one
        /// must be used with its exact suffix.
        /// </summary>
        public const string MNISNW_BM_UDP_PORT_ID = "MNISNW_BM_UDP_PORT_ID";
        public const string MNISNW_LRRP_SERVER_PORT = "MNISNW_LRRP_SERVER_PORT";
        public const string MNISNW_TELEMETRY_UDP_PORT_ID = "MNISNW_TELEMETRY_UDP_PORT_ID";
        public const string MNISNW_TMS_UDP_PORT_ID = "MNISNW_TMS_UDP_PORT_ID";
        public const string MNISNW_VOICE_LISTENER_UDP_PORT = "MNISNW_VOICE_LISTENER_UDP_PORT";
        public const string MNISNW_XCMP_DATA_ENABLE_FLAG = "MNISNW_XCMP_DATA_ENABLE_FLAG";
        public const string MNISNW_XCMP_DATA_SERVER_PORT = "MNISNW_XCMP_DATA_SERVER_PORT";
        /// <summary>
        /// MNISSITELST_DMR3SYSTEM sorts before MNISSITE_SITE because 'L' precedes '_' in ordinal
        /// order, and the two prefixes differ only after MNISSITE.
        /// </summary>
        public const string MNISSITELST_DMR3SYSTEM = "MNISSITELST_DMR3SYSTEM";
        public const string MNISSITE_SITE = "MNISSITE_SITE";
        public const string MNISSYS_ENHANCED_PRIVACY_KEY = "MNISSYS_ENHANCED_PRIVACY_KEY";
        public const string MNISSYS_MNIS_IP = "MNISSYS_MNIS_IP";
        public const string MNISSYS_PRIVACY_TYPE = "MNISSYS_PRIVACY_TYPE";
        /// <summary>
        /// Record is the only value here without an upper-case group prefix.
        /// </summary>
        public const string Record = "Record";
        public const string VRC_AUDIO_RECEIVE_PORT = "VRC_AUDIO_RECEIVE_PORT";
    }
}
