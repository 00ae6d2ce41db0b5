namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraint classes are attached to.
    /// </summary>
    internal static class CodePlugConstraintConstants
    {
        public const string NTPServer = "NtpServer";
        public const string NumberKeyQuickContactAccessItems = "NumberKeyQuickContactAccessItems";
        public const string OneTouchAccessItems = "OneTouchAccessItems";
    }
}
