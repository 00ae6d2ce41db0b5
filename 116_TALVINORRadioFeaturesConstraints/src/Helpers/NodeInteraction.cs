namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds a host node answers (Editable, Visible, ...), by the names the engine attaches them by.
    /// </summary>
    internal static class NodeInteraction
    {
        public const string Applicable = "Applicable";
        public const string Editable = "Editable";
        public const string Valid = "Valid";
        public const string Visible = "Visible";
    }
}
