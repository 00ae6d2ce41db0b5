namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class DeviceSpecificDefaults
    {
        public const string Radios = "Radios";
        public const string VirtualRadioModel = "VirtualRadioModel";
    }
}
