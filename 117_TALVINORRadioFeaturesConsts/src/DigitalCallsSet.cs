/*
 * Maps digital call contact fields to their DU_ configuration keys. Several constant names, such
 * as ContactName and RingStyle, differ entirely from their values.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Digital Call field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DigitalCallsSet
    {
        public const string ContactName = @"DU_CALLALIAS";

        public const string CallID = @"DU_CALLLSTID";

        public const string ConnectionType = @"DU_CONNECTTYPE";

        public const string RouteType = @"DU_ROUTETYPE";

        public const string CallReceiveTone = @"DU_CALLPRCDTNEN";

        public const string RingStyle = @"DU_RINGTYPE";

        public const string TextMessageAlertTone = @"DU_TXTMSGALTTNTP";

        public const string CallType = @"DU_CALLTYPE";

        /// <summary>
        /// CallType is split over two keys, the second ending in PART2.
        /// </summary>
        public const string CallTypePART2 = @"DU_CALLTYPEPART2";

        public const string DU_UKPOTCFLG = @"DU_UKPOTCFLG";

        /// <summary>
        /// DU_RVRTPERS_Zone and DU_RVRTPERS below share a stem; the first adds a _Zone suffix
        /// written in mixed case.
        /// </summary>
        public const string DU_RVRTPERS_Zone = @"DU_RVRTPERS_Zone";

        public const string RevertChannel = @"DU_RVRTPERS";

        public const string OVCMCall = @"DU_OVCMCALL";
    }
}
