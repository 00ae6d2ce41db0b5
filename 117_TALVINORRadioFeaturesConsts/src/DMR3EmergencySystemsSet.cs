namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Emergency System field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3EmergencySystemsSet
    {
        /// <summary>
        /// All keys share the DMR3ESCB prefix, so they resolve against a single emergency system
        /// table.
        /// </summary>
        public const string SystemName = @"DMR3ESCB_DMR3_EMER_SYS_ALIAS";

        public const string AlarmType = @"DMR3ESCB_EMERGENCY_ALARM_TYPE";

        public const string Mode = @"DMR3ESCB_EMERGENCY_MODE_SELECTION";

        public const string Call = @"DMR3ESCB_EMERGENCY_CALL_ID_ITEM";

        /// <summary>
        /// TXCycleTime, Cycles and RxCycleTime together describe one hot mic cycle and are read as
        /// a set.
        /// </summary>
        public const string TXCycleTime = @"DMR3ESCB_EMERGENCYHOTMICTXDURATION";

        public const string Cycles = @"DMR3ESCB_EMERGENCYHOTMICCYCLECOUNT";

        public const string RxCycleTime = @"DMR3ESCB_EMERGENCYHOTMICRXDURATION";
    }
}
