namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class HostingType
    {
        public const string Default = "Default";
        public const string Editable = "Editable";
        public const string Max = "Max";
        public const string Min = "Min";
        public const string PackPBAUsed = "PackPBAUsed";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Valid_PrependValue = "Valid_PrependValue";
        public const string Valid_Record = "Valid_Record";
    }
}
