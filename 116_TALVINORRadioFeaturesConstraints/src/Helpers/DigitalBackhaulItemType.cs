namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The DigitalBackhaul set.
    /// </summary>
    internal static class DigitalBackhaulItemType
    {
        public const string RecordSet = "DigitalBackhaul";
    }
}
