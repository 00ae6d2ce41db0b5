namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the constraint groups.
    /// </summary>
    internal static class ConstraintConstants
    {
        public const string ConstraintGroupVoiceAnnouncement = "VoiceAnnouncement";
    }
}
