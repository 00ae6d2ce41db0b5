/*
 * Names the Quik Call II system fields as string constants equal to their names.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the Quik Call II system fields.
    /// </summary>
    internal static class QuikCallIiSystemsItem
    {
        public const string QCIISYS_ARTIMERTYPE = "QCIISYS_ARTIMERTYPE";
        public const string QCIISYS_CALLTYPE = "QCIISYS_CALLTYPE";
        /// <summary>
        /// CODEA to CODED are four parallel names, one per letter, and TONEARF to TONEDRF follow
        /// the same A to D lettering.
        /// </summary>
        public const string QCIISYS_CODEA = "QCIISYS_CODEA";
        public const string QCIISYS_CODEB = "QCIISYS_CODEB";
        public const string QCIISYS_CODEC = "QCIISYS_CODEC";
        public const string QCIISYS_CODED = "QCIISYS_CODED";
        public const string QCIISYS_FORMATTYPE = "QCIISYS_FORMATTYPE";
        public const string QCIISYS_TONEARF = "QCIISYS_TONEARF";
        public const string QCIISYS_TONEBRF = "QCIISYS_TONEBRF";
        public const string QCIISYS_TONECRF = "QCIISYS_TONECRF";
        public const string QCIISYS_TONEDRF = "QCIISYS_TONEDRF";
    }
}
