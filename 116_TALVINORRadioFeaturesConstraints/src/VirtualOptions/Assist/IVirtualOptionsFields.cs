/*
 * Declares the option switches the constraints read, one read-only boolean per feature option,
 * covering privacy, location, site and capacity modes, Bluetooth and other options.
 */
namespace TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist
{
    /// <summary>
    /// What the constraints read through VirtualOptionsFields.
    /// </summary>
    internal interface IVirtualOptionsFields
    {
        /// <summary>
        /// Basic and enhanced privacy are separate switches, so a rule can ask for either one, for
        /// both, or for neither.
        /// </summary>
        bool BasicPrivacyEnabled { get; }
        bool EnhancedPrivacyEnabled { get; }
        bool SymmetricEnabled { get; }
        bool OtarEnabled { get; }
        bool EnhancedGnssEnabled { get; }
        bool IndoorLocationEnabled { get; }
        bool LcpExtendedEnabled { get; }
        bool MsiTIEnabled { get; }
        bool DMRStandardTIEnabled { get; }
        bool IPSiteConnectEnabled { get; }
        bool CapacityPlusEnabled { get; }
        bool LinkedCapacityPlusEnabled { get; }
        bool SatelliteReceiverEnabled { get; }
        bool DigitalEmergencyEnabled { get; }
        bool Cps2025KhzEnabled { get; }
        bool CbFrequencyEnabled { get; }
        bool OptionsDataServicesviaBluetoothEnabled { get; }
        bool OptionsBluetoothAudioAndRadioProgrammingEnabled { get; }
        bool OptionsBluetoothSensorLicenseEnabled { get; }
    }
}
