namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The constraint kind Visible.
    /// </summary>
    internal static class VisibleAction
    {
        public const string NAME = "Visible";
    }
}
