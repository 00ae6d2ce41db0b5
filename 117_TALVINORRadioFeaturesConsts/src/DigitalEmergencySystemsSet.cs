/*
 * Lists the DESS_ keys of a digital emergency system, from its name and alarm type through
 * retries, hot mic cycles and acknowledgement.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Digital Emergency System field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DigitalEmergencySystemsSet
    {
        public const string SystemName = @"DESS_ALIAS";

        public const string AlarmType = @"DESS_EMGCYALRMTYPE";

        public const string Mode = @"DESS_EMALRTSEL";

        /// <summary>
        /// This follows the same pattern as DigitalCallsSet: a _Zone key paired with the revert
        /// channel key below, which shares its stem.
        /// </summary>
        public const string DESS_DIGITEMRVRTPERSIT_Zone = @"DESS_DIGITEMRVRTPERSIT_Zone";

        public const string RevertChannel = @"DESS_DIGITEMRVRTPERSIT";

        public const string DESS_EMERGENCYGROUPIT = @"DESS_EMERGENCYGROUPIT"; 
        /// <summary>
        /// The impolite and polite retry counts are separate keys.
        /// </summary>
        public const string ImpoliteRetries = @"DESS_IMPOLITERETRYNUM";

        public const string PoliteRetries = @"DESS_POLITERETRYNUM";
     
        public const string Cycles = @"DESS_EMHOTMICCLCNT";

        /// <summary>
        /// The _sec suffixes on these names are absent from the stored keys.
        /// </summary>
        public const string HotMicDuration_sec = @"DESS_EMHOTMICDUR";

        public const string TXCycleTime_sec = @"DESS_EMHOTMICTXDUR";

        public const string RXCycleTime_sec = @"DESS_EMHOTMICRXDUR";

        public const string TXInterrupt = @"DESS_EMERINT";

        public const string Preamble = @"DESS_EMERGENCYPREAMBLE";

        public const string ACKRequired = @"DESS_EMERGENCYACKREQUIRED";
    }
}
