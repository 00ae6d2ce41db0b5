namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class EMDataModels
    {
        public const string PCRContacts = "PCRContacts";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }
}
