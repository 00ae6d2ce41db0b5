namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the radio ID range item fields.
    /// </summary>
    internal static class RadioIDRangeItemsItem
    {
        public const string RASSUIDRG_RASSUACCESSALLOWED = "RASSUIDRG_RASSUACCESSALLOWED";
        public const string RASSUIDRG_RASSUIDMAXVAL = "RASSUIDRG_RASSUIDMAXVAL";
        public const string RASSUIDRG_RASSUIDMINVAL = "RASSUIDRG_RASSUIDMINVAL";
    }
}
