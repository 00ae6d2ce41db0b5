namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The constraint kind PreCheck4SetValue.
    /// </summary>
    internal static class PreCheck4SetValueAction
    {
        public const string NAME = "PreCheck4SetValue";
    }
}
