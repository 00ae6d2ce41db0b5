using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    /// <summary>
    /// Matrix-specific settings on top of BaseRadioSummaryDTO. There is no DataContract attribute,
    /// so all public properties serialize.
    /// </summary>
    public class MatrixRadioSummaryDTO : BaseRadioSummaryDTO
    {
        #region Matrix Raido Specified

        public int? RadioId { get; set; }

        public int? CAI { get; set; }

        public string FiveToneId { get; set; }

        public PCRPasswordPolicy PasswordPolicy { get; set; }

        public string CodeplugPassword { get; set; }

        /// <summary>
        /// Plain values: nothing here keeps PasswordRemainAttempts at or below MaxAttempts.
        /// </summary>
        public int? MaxAttempts { get; set; }

        public int? PasswordRemainAttempts { get; set; }

        public string SubscriberIP { get; set; }

        public int? SubscriberPort { get; set; }

        public string AccessoryIP { get; set; }

        public string WAVEUSERID { get; set; }
        public string WAVEUSERPASSWORD { get; set; }
        public string WAVEACTIVATIONCODE { get; set; }

        public bool? BluetoothEnable { get; set; }

        public bool? RadioIdCAIEanble { get; set; }

        public byte? WDate { get; set; }

        /// <summary>
        /// Named like its type, as RegionName is. C# resolves each use by context.
        /// </summary>
        public LinkType? LinkType { get; set; }

        public string MasterIP { get; set; }

        /// <summary>
        /// Port held as a string, unlike the int? SubscriberPort, so no numeric range applies.
        /// </summary>
        public string MasterUDPPort { get; set; }

        public string AuthenticationKey { get; set; }

        public RegionName? RegionName { get; set; }

        public string DMR3ControllerIP { get; set; }

        public string DMR3ControllerUDPPort { get; set; }

        public string DMR3NetworkID { get; set; }

        public string LanguageSetting { get; set; }

        public string VASetting { get; set; }

        public string PhysicalSerialNumber { get; set; }

        public string FirmwareType { get; set; }

        public string TanapaNo { get; set; }

        public string CFSHardwareID { get; set; }

        /// <summary>
        /// Not nullable, so an unset count reads as 0.
        /// </summary>
        public int PCRDeviceCertificatesCount { get; set; }

        public bool Provisioned { get; set; }

        public string BpEsn { get; set; }

        public string CallerAlias { get; set; }

        public string SecondaryPackageVersion { get; set; }

        public string Imei { get; set; }

        public string Imei2 { get; set; }

        public string RadioPrimaryMDCID { get; set; }

        #endregion
    }
}
