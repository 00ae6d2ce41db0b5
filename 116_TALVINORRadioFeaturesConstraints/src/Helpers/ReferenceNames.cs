namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class ReferenceNames
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
    }
}
