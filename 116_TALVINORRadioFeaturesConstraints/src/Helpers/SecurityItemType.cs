namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The Security set and the fields of it the constraints read.
    /// </summary>
    internal static class SecurityItemType
    {
        public const string BR_RASSUIDRANGECHECK = "BR_RASSUIDRANGECHECK";
        public const string RecordSet = "Security";
    }
}
