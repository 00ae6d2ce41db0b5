namespace Pritatro.Common.Parameters
{
    /// <summary>
    /// Enum for Parameters to be read from radio
    /// </summary>
    public enum RadioParameterType
    {
        Region,
        /// <summary>
        /// Part number read back from the radio.
        /// </summary>
        TanapaNumber,
        ModelNumber,
        CodeplugVersion,
        FirmwareVersion,
        SoftwareVersion,
        RegionInfo,
    }
}
