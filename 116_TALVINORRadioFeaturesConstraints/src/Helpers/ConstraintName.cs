/*
 * Holds constraint kinds and constraint set names as string constants. Editable,
 * PassiveValueSetter and Valid repeat the text of the matching ConstraintLayer constants.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds and constraint set names, as the engine attaches them.
    /// </summary>
    internal static class ConstraintName
    {
        /// <summary>
        /// The identifiers write Rx and Dmr3 in mixed case, but the values keep RX and DMR3 in
        /// capitals. Ordinal string comparison treats those cases as different.
        /// </summary>
        public const string DigitalRxGroupList = "DigitalRXGroupList";
        public const string DigitalRxGroupListItems = "DigitalRXGroupListItems";
        public const string Dmr3AuthDataList = "DMR3AuthDataList";
        public const string Dmr3BackupTcAddr = "DMR3BackupTCAddr";
        public const string Dmr3ChannelPlanList = "DMR3ChannelPlanList";
        public const string Editable = "Editable";
        public const string Max = "Max";
        public const string PackPBAUsed = "PackPBAUsed";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        public const string Valid_PrependValue = "Valid_PrependValue";
        public const string Valid_Record = "Valid_Record";
    }
}
