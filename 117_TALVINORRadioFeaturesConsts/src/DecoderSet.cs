using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Contains constant value of Decode field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DecoderSet
    {
        /// <summary>
        /// The suffixes _sec and _ms in the member names mark units that the keys themselves do not
        /// show.
        /// </summary>
        public const string AcknowledgeExpectedDuration_sec = @"RC_ACKEXPECTEDDURATION";

        public const string SequenceTOT_ms = @"RC_SEQUENCETOT";
    }
}
