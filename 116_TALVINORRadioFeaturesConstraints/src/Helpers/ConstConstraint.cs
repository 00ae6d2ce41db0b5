/*
 * Holds, as string constants, the field names and two set names that the constraints refer to.
 * Each field constant's identifier joins a set name, the word FieldId and the field's text, and
 * only the part after FieldId_ is stored as the value. The set names sit in the nested Tables
 * class.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Field names (SetFieldId_FIELD is the field FIELD of Set) and set names (Tables) the constraints name.
    /// </summary>
    internal static class ConstConstraint
    {
        /// <summary>
        /// For example, CapacityPlusCallsFieldId_CAPPLUSUCL_CALLTYPE holds CAPPLUSUCL_CALLTYPE. The
        /// CapacityPlusCallsFieldId_ part names the set in the identifier only and does not appear
        /// in the value.
        /// </summary>
        public const string CapacityPlusCallsFieldId_CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string CapacityPlusCallsFieldId_CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
        /// <summary>
        /// The address dial fields come as three ranges, 1 to 3, each with EN, MAX and MIN. The
        /// range number sits just before the suffix, as in RC_ADDRESSMANUALDIALRANGE2MAX.
        /// </summary>
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1EN = "RC_ADDRESSMANUALDIALRANGE1EN";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MAX = "RC_ADDRESSMANUALDIALRANGE1MAX";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE1MIN = "RC_ADDRESSMANUALDIALRANGE1MIN";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2EN = "RC_ADDRESSMANUALDIALRANGE2EN";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MAX = "RC_ADDRESSMANUALDIALRANGE2MAX";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE2MIN = "RC_ADDRESSMANUALDIALRANGE2MIN";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3EN = "RC_ADDRESSMANUALDIALRANGE3EN";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MAX = "RC_ADDRESSMANUALDIALRANGE3MAX";
        public const string EncoderFieldId_RC_ADDRESSMANUALDIALRANGE3MIN = "RC_ADDRESSMANUALDIALRANGE3MIN";
        /// <summary>
        /// The status enable fields are spelled RC_STATUSMANDIALRANGEnEN, while their bounds are
        /// RC_STATUSMANUALDIALRANGEnMAX and nMIN. Replacing MIN with EN in a bound name therefore
        /// does not give the enable name.
        /// </summary>
        public const string EncoderFieldId_RC_STATUSMANDIALRANGE1EN = "RC_STATUSMANDIALRANGE1EN";
        public const string EncoderFieldId_RC_STATUSMANDIALRANGE2EN = "RC_STATUSMANDIALRANGE2EN";
        public const string EncoderFieldId_RC_STATUSMANDIALRANGE3EN = "RC_STATUSMANDIALRANGE3EN";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE1MAX = "RC_STATUSMANUALDIALRANGE1MAX";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE1MIN = "RC_STATUSMANUALDIALRANGE1MIN";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE2MAX = "RC_STATUSMANUALDIALRANGE2MAX";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE2MIN = "RC_STATUSMANUALDIALRANGE2MIN";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE3MAX = "RC_STATUSMANUALDIALRANGE3MAX";
        public const string EncoderFieldId_RC_STATUSMANUALDIALRANGE3MIN = "RC_STATUSMANUALDIALRANGE3MIN";
        public const string EncoderSequencesFieldId_S5ENCSEQ_SEQ = "S5ENCSEQ_SEQ";
        public const string EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSA = "S5ENCSTSLDLL_5TSTSA";
        public const string EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSNUM = "S5ENCSTSLDLL_5TSTSNUM";
        public const string FiveToneCallsFieldId_S5CLDLL_5TCALLA = "S5CLDLL_5TCALLA";
        public const string FiveToneCallsFieldId_S5CLDLL_5TCALLADD = "S5CLDLL_5TCALLADD";
        /// <summary>
        /// Single tones 1 and 2 each have EN, FREQ, MAXDUR and MINDUR, eight constants in all, with
        /// the tone number right after DECSGLTONE.
        /// </summary>
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE1EN = "S5SS_DECSGLTONE1EN";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE1FREQ = "S5SS_DECSGLTONE1FREQ";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE1MAXDUR = "S5SS_DECSGLTONE1MAXDUR";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE1MINDUR = "S5SS_DECSGLTONE1MINDUR";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE2EN = "S5SS_DECSGLTONE2EN";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE2FREQ = "S5SS_DECSGLTONE2FREQ";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE2MAXDUR = "S5SS_DECSGLTONE2MAXDUR";
        public const string FiveToneSystemsFieldId_S5SS_DECSGLTONE2MINDUR = "S5SS_DECSGLTONE2MINDUR";
        public const string FiveToneSystemsFieldId_S5SS_GRPTONE = "S5SS_GRPTONE";
        public const string FiveToneSystemsFieldId_S5SS_RPTTONE = "S5SS_RPTTONE";
        public const string FlexibleCapacityPlusRXGroupListItemsFieldId_FLEXIBLECAPPLUSRXTGDLL_LEDITEM = "FLEXIBLECAPPLUSRXTGDLL_LEDITEM";
        /// <summary>
        /// Both indoor location list fields share the stem ILANCHORDLL_ANCHOR and end in ALIAS or
        /// UUID.
        /// </summary>
        public const string IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORALIAS = "ILANCHORDLL_ANCHORALIAS";
        public const string IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID = "ILANCHORDLL_ANCHORUUID";
        /// <summary>
        /// Tables is nested, so its constants are written as
        /// ConstConstraint.Tables.CapacityPlusCalls. Unlike the field constants above, its values
        /// equal their identifiers.
        /// </summary>
        public static class Tables
        {
            public const string CapacityPlusCalls = "CapacityPlusCalls";
            public const string IndoorLocations = "IndoorLocations";
        }
    }
}
