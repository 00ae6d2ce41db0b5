namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class ConstraintLayer
    {
        public const string Applicable = "Applicable";
        public const string Editable = "Editable";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string Valid = "Valid";
        public const string ValueMask = "ValueMask";
        public const string Visible = "Visible";
    }
}
