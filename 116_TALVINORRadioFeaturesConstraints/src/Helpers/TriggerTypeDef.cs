namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class TriggerTypeDef
    {
        public const string AddPrecheck = "AddPrecheck";
        public const string DelPrecheck = "DelPrecheck";
        public const string Editable = "Editable";
        public const string PackPBAUsed = "PackPBAUsed";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string Valid = "Valid";
        public const string Valid_Record = "Valid_Record";
        public const string ValueConverterToSetValue = "ValueConverterToSetValue";
    }
}
