/*
 * Lists the constraint kind names as string constants equal to their names. The same strings recur
 * in the sibling kind classes, and equal strings compare equal whichever class names them.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class NodeMission
    {
        public const string Editable = "Editable";
        public const string MaxLength = "MaxLength";
        public const string MaxNum = "MaxNum";
        public const string NewFixupTopRecordExtension = "NewFixupTopRecordExtension";
        public const string PackPBAUsed = "PackPBAUsed";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string RangeSection = "RangeSection";
        public const string RefeSetTypeList = "RefeSetTypeList";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        /// <summary>
        /// Valid_ItemValue and Valid_PrependValue keep their underscores, so neither equals plain
        /// Valid.
        /// </summary>
        public const string Valid_PrependValue = "Valid_PrependValue";
    }
}
