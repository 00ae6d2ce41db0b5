/*
 * Captures a radio's identity, component versions and enabled options before an upgrade, and can
 * then produce the device info the radio should report after it. The full constructor copies
 * fields from a PCRDeviceInfo, normalizes the PSDT and codeplug versions into dotted form, and
 * reads feature flags from the options collection. Upgrade deep-clones the stored source info,
 * writes the target versions without dots, and adjusts the DSP or DTP flags for two families.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using static Pritatro.Common.Communication.Pba.RadioImage;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Force.DeepCloner;
using Pritatro.Common.LegacyCustomException;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.Upgrade.Operations
{
    internal class UpgradeRadioInfo
    {
        #region Rolling Upgrade

        public ProductFamily ProductFamily { get; private set; }

        // General Infos
        public string DeviceUUID { get; private set; }
        public string ModelNumber { get; private set; }
        public string TanapaNumber { get; private set; }
        public string SerialNumber { get; private set; }

        public bool IsDspEnabled { get; private set; }
        public bool IsDTPEnabled { get; private set; }
        public bool IsDigitalCFSEnabled { get; private set; }
        public bool IsDTPCFSEnabled { get; private set; }
        public bool IsDTACFSEnalbed { get; private set; }

        /// <summary>
        /// Flag identifying if Paradise IP Site Connect codeplug options Radio Diagnostics or Site Connect are enabled.
        /// </summary>
        public bool IsDtpFeaturesEnabled
        {
            get
            {
                return IsDTPCFSEnabled || IsDTACFSEnalbed;
            }
        }

        public string SourceFirmwareVersion { get; private set; }
        public string SourceConfigVersion { get; private set; }
        public string SourcePsdtVersion { get; private set; }
        public string SourceKernelVersion { get; private set; }
        public string SourceL2BootloaderVersion { get; private set; }
        public string SourceL3BootloaderVersion { get; private set; }
        public string SourceCodeplugVersion { get; private set; }

        public bool IsPhoenix => ProductFamily == ProductFamily.Phoenix;

        /// <summary>
        /// Covers only the two subscriber families; IsGemstonePlatform below adds the SmartNet
        /// repeater to them.
        /// </summary>
        public bool IsGemstoneSubsriber
            =>
                ProductFamily == ProductFamily.Astro25 || ProductFamily == ProductFamily.NonMenuR25K;

        public bool IsParadiseRepeater =>
            ProductFamily == ProductFamily.ParadiseSmartNetRepeater;

        public bool IsGemstonePlatform
            =>
                ProductFamily == ProductFamily.Astro25 || ProductFamily == ProductFamily.NonMenuR25K
                || ProductFamily == ProductFamily.ParadiseSmartNetRepeater;

        /// <summary>
        /// The family-only constructor leaves this at CPS_NormalMode and leaves the options, source
        /// info and extra info null. Upgrade clones that source info, so it needs an instance built
        /// with the full constructor.
        /// </summary>
        private readonly UpgradeMode upgradeMode = UpgradeMode.CPS_NormalMode;

        private readonly OptionsCollection options;
        private readonly PCRDeviceInfo sourceDeviceInfo;
        private readonly Dictionary<string, object> additionalInfos;

        public UpgradeRadioInfo(ProductFamily productFamily)
        {
            ProductFamily = productFamily;
        }

        /// <summary>
        /// The fields must be assigned before ParseOptionsEnabledInfo runs at the end, because it
        /// reads both upgradeMode and options.
        /// </summary>
        public UpgradeRadioInfo(PCRDeviceInfo sourceDeviceInfo, OptionsCollection options, Dictionary<string, object> additionalInfos,UpgradeMode upgradeMode = UpgradeMode.CPS_NormalMode)
        {
            this.upgradeMode = upgradeMode;
            this.options = options;
            this.additionalInfos = additionalInfos;
            this.sourceDeviceInfo = sourceDeviceInfo;

            DeviceUUID = sourceDeviceInfo.UUID;
            ProductFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(sourceDeviceInfo.Family, 1);
            ModelNumber = sourceDeviceInfo.ModelNumber;
            SerialNumber = sourceDeviceInfo.SerialNumber;
            TanapaNumber = sourceDeviceInfo.TanapaNumber;
            IsDspEnabled = sourceDeviceInfo.IsDSPEnabled;
            IsDTPEnabled = sourceDeviceInfo.IsDTPEnabled;
            SourceFirmwareVersion = sourceDeviceInfo.SoftwareVersion;
            SourceConfigVersion = sourceDeviceInfo.ConfigurationVersion;


            // Null or empty PSDT versions are copied unchanged. Any length other than 7 or 11
            // throws an ArgumentException.
            if (!String.IsNullOrEmpty(sourceDeviceInfo.PsdtVersion))
            {
                switch (sourceDeviceInfo.PsdtVersion.Length)
                {
                    case 7:
                        SourcePsdtVersion = GetVersionDividedDotFor7(sourceDeviceInfo.PsdtVersion);
                        break;
                    case 11:
                        SourcePsdtVersion = GetVersionDividedDotFor11(sourceDeviceInfo.PsdtVersion);
                        break;
                    default:
                        throw new ArgumentException("PsdtVersion has wrong value, it should have 7 or 11 characters long");
                }
            }
            else
            {
                SourcePsdtVersion = sourceDeviceInfo.PsdtVersion;
            }
            SourceKernelVersion = sourceDeviceInfo.KernelVersion;
            SourceL2BootloaderVersion = sourceDeviceInfo.BootloaderVersion;
            SourceCodeplugVersion = ParseCodeplugVersion(sourceDeviceInfo.CodeplugVersion);
            SourceL3BootloaderVersion = sourceDeviceInfo.L3BootloaderVersion;
            ParseOptionsEnabledInfo();
        }

        /// <summary>
        /// A value without a dot must be at least six characters long: "010203" becomes "01.02.03",
        /// and anything past the sixth character is dropped. A value that already has a dot is
        /// returned as-is.
        /// </summary>
        private string ParseCodeplugVersion(string codeplugVersion)
        {
            if (!codeplugVersion.Contains("."))
            {
                return codeplugVersion.Substring(0, 2) + "." + codeplugVersion.Substring(2, 2) + "." + codeplugVersion.Substring(4, 2);
            }
            return codeplugVersion;
        }

        /// <summary>
        /// The first three characters form the first group. For example, "1234567" becomes
        /// "123.45.67".
        /// </summary>
        private string GetVersionDividedDotFor7(string version)
        {
            string Version1strDigit = version.Substring(0, 1);
            string Version2ndDigit = version.Substring(1, 2);
            string Version3rdDigit = version.Substring(3, 2);
            string Version4rthDigit = version.Substring(5, 2);

            return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}.{3}", Version1strDigit, Version2ndDigit, Version3rdDigit, Version4rthDigit);
        }

        /// <summary>
        /// Uses the same split as the 7-character form, plus a final four-character group. For
        /// example, "12345678901" becomes "123.45.67.8901".
        /// </summary>
        private string GetVersionDividedDotFor11(string version)
        {
            string Version1strDigit = version.Substring(0, 1);
            string Version2ndDigit = version.Substring(1, 2);
            string Version3rdDigit = version.Substring(3, 2);
            string Version4rthDigit = version.Substring(5, 2);
            string Version5thDigit = version.Substring(7, 4);

            return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}.{3}.{4}", Version1strDigit, Version2ndDigit, Version3rdDigit, Version4rthDigit, Version5thDigit);
        }

        /// <summary>
        /// In the depot modes, the DTP and DTA flags are set to false and IsDigitalCFSEnabled keeps
        /// its default of false. If options is null or empty, all three flags stay false.
        /// </summary>
        private void ParseOptionsEnabledInfo()
        {
            // For Depot ROM and Boot Mode needn't do check
            if (this.upgradeMode == UpgradeMode.Depot_NormalMode || this.upgradeMode == UpgradeMode.Depot_BootMode)
            {
                IsDTPCFSEnabled = false;
                IsDTACFSEnalbed = false;
                return;
            }

            if (options != null && options.OptionsList.Any())
            {
                IsDigitalCFSEnabled = IsFeatureEnabled(PCR_CFSFeatureCode.DigitalCFS);

                IsDTPCFSEnabled = IsFeatureEnabled(PCR_CFSFeatureCode.DTP_RadioDiagnostics);
                IsDTACFSEnalbed = IsFeatureEnabled(PCR_CFSFeatureCode.DTA_PTTOverIP);
            }
        }
        /// <summary>
        /// Finds the first option whose integer ID matches the feature code. The feature counts as
        /// enabled only when that option's status is non-zero, so a missing option means disabled.
        /// </summary>
        private bool IsFeatureEnabled(PCR_CFSFeatureCode featureCode)
        {
            OptionDesItem oItem = options.OptionsList.FirstOrDefault(x => x.OptionID.OptionInt == (int)featureCode);
            return (oItem != null && oItem.OptionStatus != 0);
        }

        /// <summary>
        /// Returns null both when no dictionary was supplied and when the key is absent, so a
        /// stored null value looks the same as a missing one.
        /// </summary>
        public object GetAdditionalInfo(string infoID)
        {
            if ((additionalInfos != null) && additionalInfos.ContainsKey(infoID))
            {
                return additionalInfos[infoID];
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Works on a deep clone, so the stored source device info is not changed. The PSDT and
        /// codeplug versions have their dots removed, reversing the constructor's formatting:
        /// "123.45.67" becomes "1234567". Every component in firmwareInfo must be non-null, and so
        /// must the PSDT target version and targetCodeplugVersion.
        /// </summary>
        public PCRDeviceInfo Upgrade(UpgradeFirmwareInfo firmwareInfo, string targetCodeplugVersion)
        {
            PCRDeviceInfo ugradedDeviceInfo = sourceDeviceInfo.DeepClone<PCRDeviceInfo>();

            ugradedDeviceInfo.SoftwareVersion = firmwareInfo.Firmware.TargetVersion;
            ugradedDeviceInfo.ConfigurationVersion = firmwareInfo.Configuration.TargetVersion;
            ugradedDeviceInfo.PsdtVersion = firmwareInfo.Psdt.TargetVersion.Replace(".", String.Empty);
            ugradedDeviceInfo.KernelVersion = firmwareInfo.Kernel.TargetVersion;
            // An empty L2 bootloader target keeps the source version. The L3 target is copied even
            // when it is null or empty.
            ugradedDeviceInfo.BootloaderVersion = String.IsNullOrEmpty(firmwareInfo.L2Bootloader.TargetVersion)
                ? sourceDeviceInfo.BootloaderVersion
                : firmwareInfo.L2Bootloader.TargetVersion;
            ugradedDeviceInfo.L3BootloaderVersion = firmwareInfo.L3Bootloader.TargetVersion;
            ugradedDeviceInfo.CodeplugVersion = targetCodeplugVersion.Replace(".", String.Empty);

            FillFeatureChangeInfo(ugradedDeviceInfo, firmwareInfo.Firmware);

            return ugradedDeviceInfo;
        }



        /// <summary>
        /// DSP and DTP can only be switched on here, never off. Each starts from the source value
        /// and becomes true only when the firmware item needs updating and the matching option is
        /// enabled. Families other than the two handled here keep the flags the clone copied from
        /// the source.
        /// </summary>
        private void FillFeatureChangeInfo(PCRDeviceInfo ugradedDeviceInfo, UpgradeItem firmware)
        {
            // DSP
            if (ProductFamily == ProductFamily.NonMenuR25K)
            {
                ugradedDeviceInfo.IsDSPEnabled = IsDspEnabled;
                if (firmware.NeedUpdate && IsDigitalCFSEnabled)
                {
                    ugradedDeviceInfo.IsDSPEnabled = true;
                }
            }

            // For Paradise repeater, when upgarde firmware, we should update IsDTPEnabled info.
            if (ProductFamily == ProductFamily.ParadiseSmartNetRepeater)
            {
                ugradedDeviceInfo.IsDTPEnabled = IsDTPEnabled;
                if (firmware.NeedUpdate && IsDtpFeaturesEnabled)
                {
                    ugradedDeviceInfo.IsDTPEnabled = true;
                }
            }

        }

    }
}
