namespace TALVINOR.RadioFeatures.Constraints.ZoneItems
{
    /// <summary>
    /// Set names ZoneItems_External reads.
    /// </summary>
    internal static class RadioPersonality
    {
        internal static class SetName
        {
            public const string VirtualRadioModel = "VirtualRadioModel";
        }
    }
}
