namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers, by the names the engine attaches them by.
    /// </summary>
    internal static class HostNodeType
    {
        public const string ActiveValueSetter = "ActiveValueSetter";
        public const string AddPrecheck = "AddPrecheck";
        public const string Applicable = "Applicable";
        public const string DelPrecheck = "DelPrecheck";
        public const string Editable = "Editable";
        public const string Max = "Max";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string PreCheck4SetValue = "PreCheck4SetValue";
        public const string Valid = "Valid";
        public const string Valid_ItemValue = "Valid_ItemValue";
        public const string Visible = "Visible";
    }
}
