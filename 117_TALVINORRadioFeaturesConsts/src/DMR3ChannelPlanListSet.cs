/*
 * Holds the string keys that one channel-plan list reads from the Db configuration: the plan name,
 * the band, and four numbered slots of per-plan settings. Each value is a const, so it is compiled
 * into every calling assembly, and a changed string reaches those callers only after they are
 * rebuilt.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3ChannelPlan list name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3ChannelPlanListSet
    {
        /// <summary>
        /// Same string as DMR3FlexibleChannelPlanListSet.Alias, so both constants reach one
        /// configuration field.
        /// </summary>
        public const string ChannelPlanName = @"FLXCHANPLANLISTDLH_LIST_ALIAS";

        public const string FrequecnyBand = @"DMR3_CHAN_PLAN_BANDTYPE";

        /// <summary>
        /// Suffixes 1 to 4 select one of four plan slots. The FDuplexSplit, FBase, FSeparation and
        /// FixedChannelPlanEnable groups follow the same numbering.
        /// </summary>
        public const string NumberofChannel1 = @"DMR3SYS_NUMBER_OF_CHANNEL_1";

        public const string NumberofChannel2 = @"DMR3SYS_NUMBER_OF_CHANNEL_2";

        public const string NumberofChannel3 = @"DMR3SYS_NUMBER_OF_CHANNEL_3";

        public const string NumberofChannel4 = @"DMR3SYS_NUMBER_OF_CHANNEL_4";

        public const string FDuplexSplit1 = @"DMR3SYS_FDUPLEXSPLIT_1";

        public const string FDuplexSplit2 = @"DMR3SYS_FDUPLEXSPLIT_2";

        public const string FDuplexSplit3 = @"DMR3SYS_FDUPLEXSPLIT_3";

        public const string FDuplexSplit4 = @"DMR3SYS_FDUPLEXSPLIT_4";

        public const string FBase1 = @"DMR3SYS_FBASE_1";

        public const string FBase2 = @"DMR3SYS_FBASE_2";

        public const string FBase3 = @"DMR3SYS_FBASE_3";

        public const string FBase4 = @"DMR3SYS_FBASE_4";

        /// <summary>
        /// These are declared from 4 down to 1. Const order has no effect; only the suffix in the
        /// value picks the slot.
        /// </summary>
        public const string FSeparation4 = @"DMR3SYS_FSEPARATION_4";

        public const string FSeparation3 = @"DMR3SYS_FSEPARATION_3";

        public const string FSeparation2 = @"DMR3SYS_FSEPARATION_2";

        public const string FSeparation1 = @"DMR3SYS_FSEPARATION_1";

        public const string FixedChannelPlan4Enable = @"DMR3SYS_FIXED_CHAN_PLAN_4_ENABLED";

        public const string FixedChannelPlan3Enable = @"DMR3SYS_FIXED_CHAN_PLAN_3_ENABLED";

        public const string FixedChannelPlan2Enable = @"DMR3SYS_FIXED_CHAN_PLAN_2_ENABLED";

        public const string FixedChannelPlan1Enable = @"DMR3SYS_FIXED_CHAN_PLAN_1_ENABLED";
    }
}
