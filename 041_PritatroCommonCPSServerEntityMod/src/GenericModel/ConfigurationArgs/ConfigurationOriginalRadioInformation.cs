namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs
{
    /// <summary>
    /// The original radio information (serial number, codeplug and firmware versions, options with
    /// PCI) of a configuration as it was opened, to be carried over into the configuration built
    /// from its edited document.
    /// </summary>
    public class ConfigurationOriginalRadioInformation
    {
        private readonly string _originalRadioSN;
        private readonly string _originalCPVersion;
        private readonly string _originalFirmwareVersion;
        private readonly string _originalOptionsWithPCI;

        public ConfigurationOriginalRadioInformation(Configuration configuration)
        {
            _originalRadioSN = configuration.Original_RadioSN;
            _originalCPVersion = configuration.OrginalCPVersion;
            _originalFirmwareVersion = configuration.Original_FirmwareVersion;
            _originalOptionsWithPCI = configuration.Original_OptionsWithPCI;
        }

        /// <summary>
        /// The same information taken from the summary an opened configuration wraps.
        /// </summary>
        public ConfigurationOriginalRadioInformation(ConfigurationViewSummary configuration)
        {
            _originalRadioSN = configuration.Original_RadioSN;
            _originalCPVersion = configuration.OrginalCPVersion;
            _originalFirmwareVersion = configuration.Original_FirmwareVersion;
            _originalOptionsWithPCI = configuration.Original_OptionsWithPCI;
        }

        public void FillOriginalMVOInformationIntoConfig(Configuration config)
        {
            config.Original_RadioSN = _originalRadioSN;
            config.OrginalCPVersion = _originalCPVersion;
            config.Original_FirmwareVersion = _originalFirmwareVersion;
            config.Original_OptionsWithPCI = _originalOptionsWithPCI;
        }
    }
}
