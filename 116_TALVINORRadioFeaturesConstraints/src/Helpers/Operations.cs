namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class Operations
    {
        public const string AddPrecheckByType = "AddPrecheckByType";
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string Valid = "Valid";
        public const string Valid_Record = "Valid_Record";
        public const string ValueConverterToSetValue = "ValueConverterToSetValue";
    }
}
