namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraint classes are attached to.
    /// </summary>
    internal static class ConstraintSettingNames
    {
        public const string Scan = "Scan";
        public const string ScanItems = "ScanItems";
        public const string ScanListItems = "ScanListItems";
        public const string Security = "Security";
    }
}
