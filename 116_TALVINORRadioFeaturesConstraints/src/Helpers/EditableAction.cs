namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The constraint kind Editable.
    /// </summary>
    internal static class EditableAction
    {
        public const string NAME = "Editable";
    }
}
