/*
 * Adds IMEI, product identifier, manufacturer, firmware and home-set references, a staged flag,
 * and app, app CFS and certificate setting strings to the inherited radio summary.
 */
using System;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class TELTERARadioSummaryDTO : BaseRadioSummaryDTO
    {
        #region TELTERA specified

        public string IMEI { get; set; }
        public string ProductIdentifier { get; set; }
        public string ManufacturerName { get; set; }
        /// <summary>
        /// TELTERAFirmwareUuid and TELTERAFirmwareVersion are set separately, and nothing here keeps them
        /// matching.
        /// </summary>
        public Guid? TELTERAFirmwareUuid { get; set; }
        public string TELTERAFirmwareVersion { get; set; }
        /// <summary>
        /// TELTERAHomeSetUuid and HomeSetPackageName are likewise set on their own, with nothing
        /// tying the name to the Guid.
        /// </summary>
        public Guid? TELTERAHomeSetUuid { get; set; }
        public string HomeSetPackageName { get; set; }
        public bool? IsStaged { get; set; }

        public string AppSetting { get; set; }
        public string AppCFS { get; set; }
        public string CertificateSetting { get; set; }

        #endregion TELTERA specified
    }
}
