/*
 * Defines the RXTG_ keys of a digital RX group list: its alias, two priority members, and numbered
 * affiliation and permanent member slots. RXTG_DGUCLCOMP is also declared, with the same value, in
 * DigitalRXGroupListItemsSet, so either name reaches one field.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Contains constant value of DigitalRXGroupList field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DigitalRXGroupListSet
    {
        public const string RXTG_DGUCLCOMP = @"RXTG_DGUCLCOMP";

        public const string RXTG_RXTGLISTALIAS = @"RXTG_RXTGLISTALIAS";

        /// <summary>
        /// The first and second priority members have one key each, with no numbered slots.
        /// </summary>
        public const string RXTG_FIRSTPRIORITYMEMBERITEM = @"RXTG_FIRSTPRIORITYMEMBERITEM";

        public const string RXTG_SECONDPRIORITYMEMBERITEM = @"RXTG_SECONDPRIORITYMEMBERITEM";

        /// <summary>
        /// The unnumbered AFFILIATIONMEMBERITEM key is followed by slots 1 to 5, giving six
        /// affiliation keys in all. Each constant name matches its value exactly.
        /// </summary>
        public const string RXTG_AFFILIATIONMEMBERITEM = @"RXTG_AFFILIATIONMEMBERITEM";

        public const string RXTG_AFFILIATIONMEMBERITEM1 = @"RXTG_AFFILIATIONMEMBERITEM1";

        public const string RXTG_AFFILIATIONMEMBERITEM2 = @"RXTG_AFFILIATIONMEMBERITEM2";

        public const string RXTG_AFFILIATIONMEMBERITEM3 = @"RXTG_AFFILIATIONMEMBERITEM3";

        public const string RXTG_AFFILIATIONMEMBERITEM4 = @"RXTG_AFFILIATIONMEMBERITEM4";

        public const string RXTG_AFFILIATIONMEMBERITEM5 = @"RXTG_AFFILIATIONMEMBERITEM5";

        /// <summary>
        /// Permanent member keys run from the unnumbered base through slot 16, seventeen keys in
        /// all. Each constant is named exactly as its key.
        /// </summary>
        public const string RXTG_PERMANENTMEMBERITEM = @"RXTG_PERMANENTMEMBERITEM";

        public const string RXTG_PERMANENTMEMBERITEM1 = @"RXTG_PERMANENTMEMBERITEM1";

        public const string RXTG_PERMANENTMEMBERITEM2 = @"RXTG_PERMANENTMEMBERITEM2";

        public const string RXTG_PERMANENTMEMBERITEM3 = @"RXTG_PERMANENTMEMBERITEM3";

        public const string RXTG_PERMANENTMEMBERITEM4 = @"RXTG_PERMANENTMEMBERITEM4";

        public const string RXTG_PERMANENTMEMBERITEM5 = @"RXTG_PERMANENTMEMBERITEM5";

        public const string RXTG_PERMANENTMEMBERITEM6 = @"RXTG_PERMANENTMEMBERITEM6";

        public const string RXTG_PERMANENTMEMBERITEM7 = @"RXTG_PERMANENTMEMBERITEM7";

        public const string RXTG_PERMANENTMEMBERITEM8 = @"RXTG_PERMANENTMEMBERITEM8";

        public const string RXTG_PERMANENTMEMBERITEM9 = @"RXTG_PERMANENTMEMBERITEM9";

        public const string RXTG_PERMANENTMEMBERITEM10 = @"RXTG_PERMANENTMEMBERITEM10";

        public const string RXTG_PERMANENTMEMBERITEM11 = @"RXTG_PERMANENTMEMBERITEM11";

        public const string RXTG_PERMANENTMEMBERITEM12 = @"RXTG_PERMANENTMEMBERITEM12";

        public const string RXTG_PERMANENTMEMBERITEM13 = @"RXTG_PERMANENTMEMBERITEM13";

        public const string RXTG_PERMANENTMEMBERITEM14 = @"RXTG_PERMANENTMEMBERITEM14";

        public const string RXTG_PERMANENTMEMBERITEM15 = @"RXTG_PERMANENTMEMBERITEM15";

        /// <summary>
        /// Slot 16 is the highest permanent member key declared here.
        /// </summary>
        public const string RXTG_PERMANENTMEMBERITEM16 = @"RXTG_PERMANENTMEMBERITEM16";
    }
}
