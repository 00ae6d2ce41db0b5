/*
 * Adds APX settings to the inherited radio summary: flash codes, owner and home-system ids, write
 * protect, Bluetooth, OTAR, user name and login unit, registration, secure operation, location
 * reporting, IP addresses, language and voice settings, PCI lists and secure hardware details.
 * Every added value-type member except Provisioned is nullable, so a value that was never read
 * stays null instead of turning into 0 or false.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class APXRadioSummaryDTO : BaseRadioSummaryDTO
    {
        #region APX Radio Summary related

        public APXRadioType? APXRadioType { get; set; }
        public bool? RadioAliasEnable { get; set; }

        public byte[] AstroPurchasedFlashCode { get; set; }

        public byte[] AstroEnableFlashCode { get; set; }

        public bool? AskRequired { get; set; }

        public int? OwnerAdvKeyType { get; set; }

        public int? HomeSystemId { get; set; }

        public int? OwnerWacnId { get; set; }

        public bool? DisableWriteProtect { get; set; }

        public bool? BluetoothEnable { get; set; }

        public string BluetoothFriendlyName { get; set; }

        /// <summary>
        /// Bluetooth and other IP addresses are plain strings, and nothing in this object checks
        /// their format.
        /// </summary>
        public string BluetoothDUNPeerIP { get; set; }

        public string BluetoothDUNSubscriberIP { get; set; }

        public int? BluetoothDunPeerIpAssignmentType { get; set; }

        public string BluetoothPANNetworkBaseAddress { get; set; }

        public bool? OtarEnable { get; set; }

        public bool? AstroOtarEnable { get; set; }

        public int? OtarID { get; set; }

        public string UserName { get; set; }

        public int? UserNameDisplayTextSize { get; set; }

        public bool? UserLoginUnitIDEnable { get; set; }

        public string UserLoginUnitID { get; set; }

        public int? UserLoginUnitIDTextSize { get; set; }

        public int? ArsMode { get; set; }

        public string AutomaticRegistrationServerAddress { get; set; }

        public int? GroupDataJobId { get; set; }

        public int? SecureOperation { get; set; }

        public bool? AESEnable { get; set; }

        public bool? LocationEnable { get; set; }

        public bool? P25LocationReporting { get; set; }

        public bool? DirectLocationRegistration { get; set; }

        public string LocationServerIPAddress { get; set; }

        public string SubscriberIP { get; set; }

        public string PeerIP { get; set; }

        /// <summary>
        /// SubscriberIP_A41819 and PeerIP_A41818 are separate from SubscriberIP and PeerIP, and
        /// nothing here keeps the pairs in step.
        /// </summary>
        public string SubscriberIP_A41819 { get; set; }

        public string PeerIP_A41818 { get; set; }

        public string ForeignIP { get; set; }

        public int? ExtendedFlags { get; set; }

        public string LanguageSetting { get; set; }

        public string VASetting { get; set; }

        public string LPWarningCode { get; set; }

        public string DeviceInfoFields { get; set; }

        public string AvailablePCIs { get; set; }

        /// <summary>
        /// ConfiguraitonUsedPCIs keeps this spelling; renaming it changes the member name that
        /// callers and mappings bind to.
        /// </summary>
        public string ConfiguraitonUsedPCIs { get; set; }

        public string VisiblePCIs { get; set; }

        public string MaceSecureHardwareType { get; set; }

        public string MaceSecureHardwareVersion { get; set; }

        /// <summary>
        /// Provisioned is a plain bool, so a summary built without setting it reads false rather
        /// than unknown.
        /// </summary>
        public bool Provisioned { get; set; }
        #endregion
    }
}
