namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the conventional personality fields.
    /// </summary>
    internal static class PersonalityItemType
    {
        public const string CP_RXONLYEN = "CP_RXONLYEN";
    }
}
