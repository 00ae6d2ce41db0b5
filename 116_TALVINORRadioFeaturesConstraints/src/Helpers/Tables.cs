namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class Tables
    {
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        public const string EncoderStatus = "EncoderStatus";
        public const string PCRContacts = "PCRContacts";
    }
}
