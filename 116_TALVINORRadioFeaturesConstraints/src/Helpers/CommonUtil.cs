/*
 * Field names are kept as constants whose values repeat their names. They are grouped by prefix:
 * the QCIISYS_ and QU_ fields, the RASSUIDRG_ range fields, and a few single fields.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the fields the Quik Call II and radio ID range constraints read.
    /// </summary>
    internal static class CommonUtil
    {
        public const string BR_RASSUIDRANGECHECK = "BR_RASSUIDRANGECHECK";
        /// <summary>
        /// This has the same value as ConDef.ConventionalPersonality.CP_RXONLYEN; both name one
        /// field, so a change must go to both.
        /// </summary>
        public const string CP_RXONLYEN = "CP_RXONLYEN";
        public const string MTST_REPEATERTYPE = "MTST_REPEATERTYPE";
        public const string QCIISYS_ARTIMERTYPE = "QCIISYS_ARTIMERTYPE";
        /// <summary>
        /// CODEA to CODED and TONEARF to TONEDRF pair letter by letter, while the QU_ group holds
        /// only the A and B code forms.
        /// </summary>
        public const string QCIISYS_CODEA = "QCIISYS_CODEA";
        public const string QCIISYS_CODEB = "QCIISYS_CODEB";
        public const string QCIISYS_CODEC = "QCIISYS_CODEC";
        public const string QCIISYS_CODED = "QCIISYS_CODED";
        public const string QCIISYS_FORMATTYPE = "QCIISYS_FORMATTYPE";
        public const string QCIISYS_QCIISYSALIAS = "QCIISYS_QCIISYSALIAS";
        public const string QCIISYS_TONEARF = "QCIISYS_TONEARF";
        public const string QCIISYS_TONEBRF = "QCIISYS_TONEBRF";
        public const string QCIISYS_TONECRF = "QCIISYS_TONECRF";
        public const string QCIISYS_TONEDRF = "QCIISYS_TONEDRF";
        public const string QU_CALLENTRYALIAS = "QU_CALLENTRYALIAS";
        public const string QU_CODEA = "QU_CODEA";
        public const string QU_CODEB = "QU_CODEB";
        public const string QU_RVRTPERS = "QU_RVRTPERS";
        public const string QU_TONEATXFRE = "QU_TONEATXFRE";
        public const string QU_TONEBTXFRE = "QU_TONEBTXFRE";
        /// <summary>
        /// The three RASSUIDRG_ fields sit beside BR_RASSUIDRANGECHECK; their values are plain
        /// field names, and no range rule is kept here.
        /// </summary>
        public const string RASSUIDRG_RASSUACCESSALLOWED = "RASSUIDRG_RASSUACCESSALLOWED";
        public const string RASSUIDRG_RASSUIDMAXVAL = "RASSUIDRG_RASSUIDMAXVAL";
        public const string RASSUIDRG_RASSUIDMINVAL = "RASSUIDRG_RASSUIDMINVAL";
    }
}
