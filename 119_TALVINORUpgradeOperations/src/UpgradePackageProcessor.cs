/*
 * Base for the per-family package processors that RadioUpgrade obtains from its factory. It holds
 * the RadioInfo that subclasses read, validates codeplug packages through a validator factory, and
 * checks firmware packages for Psdt and main firmware files. Item lists, version reports and
 * upgrade ability are left to each subclass. Its reset-partition lists, chosen by upgrade mode and
 * family, can be overridden.
 */
using System.Collections.Generic;
using IshUpgradeUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    abstract class UpgradePackageProcessor
    {
        /// <summary>
        /// Must be set before subclass methods run, because they read DeviceUUID and
        /// IsDtpFeaturesEnabled from it.
        /// </summary>
        public UpgradeRadioInfo RadioInfo { get; set; }

        public virtual void Validate(UpgradeCodeplugInfo upgradeCodeplugInfo)
        {
            var validator = new CodeplugInfoValidatorFactory(upgradeCodeplugInfo).Build();
            validator.Validate();
        }

        /// <summary>
        /// A firmware package needs a Psdt file and a non-empty main firmware UpdateFile; the
        /// overrides shown here call this through base.Validate before their own checks.
        /// </summary>
        public virtual void Validate(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            if (!upgradeFirmwareInfo.Psdt.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.PsdtUpgradePackError);
            }

            if (string.IsNullOrEmpty( upgradeFirmwareInfo.Firmware.UpdateFile))
            {
                throw new LegacyCommonException(CommonErrorCode.DspUpgradePackError);
            }
        }

        public abstract List<UpgradeItem> GetFirmwareUpgradeItems(UpgradeFirmwareInfo upgradeFirmwareInfo);

        public abstract Dictionary<string, string> GetPackagesVersions(UpgradeFirmwareInfo upgradeFirmwareInfo);

        public abstract bool HasUpgradeAbility(PbaObject pba);

        /// <summary>
        /// CPS normal mode resets only the boot and memory marks; the recover list adds UBI in
        /// front of them.
        /// </summary>
        public virtual List<RadioImage.UpdateFileType> GetResetPartitionsForCPSNormalMode()
        {
            var resetPartition = new List<RadioImage.UpdateFileType>() {
                RadioImage.UpdateFileType.ResetBootMark,
                RadioImage.UpdateFileType.ResetMemoryMark
            };
            return resetPartition;
        }

        public virtual List<RadioImage.UpdateFileType> GetResetPartitionsForRecover()
        {
            var resetPartition = new List<RadioImage.UpdateFileType>() {
                RadioImage.UpdateFileType.UBI,
                RadioImage.UpdateFileType.ResetBootMark,
                RadioImage.UpdateFileType.ResetMemoryMark
            };
            return resetPartition;
        }

        /// <summary>
        /// Normal mode returns the same five entries for every family, so it never throws; boot
        /// mode picks the list by family. Example: (false, Paradise_Prime_Subscriber) gives six
        /// entries including FcsResource, while false with any family other than the three named
        /// throws NotSupportModel.
        /// </summary>
        public virtual List<RadioImage.UpdateFileType> GetResetPartitionsForDepot(bool isNormalMode, ProductFamily productFamily)
        {
            if (isNormalMode)
            {
                var resetPartition = new List<RadioImage.UpdateFileType>() {
                    RadioImage.UpdateFileType.UBI,
                    RadioImage.UpdateFileType.Marker,
                    RadioImage.UpdateFileType.EFS2,
                    RadioImage.UpdateFileType.ResetBootMark,
                    RadioImage.UpdateFileType.ResetMemoryMark
                };
                return resetPartition;
            }

            if (productFamily == ProductFamily.Paradise_Subscriber || productFamily == ProductFamily.NxtSubscriber)
            {
                var resetPartition = new List<RadioImage.UpdateFileType>() {
                    RadioImage.UpdateFileType.Manufacturing,
                    RadioImage.UpdateFileType.UserSettings,
                    RadioImage.UpdateFileType.ResetBootMark,
                    RadioImage.UpdateFileType.ResetMemoryMark
                };
                return resetPartition;
            }

            if (productFamily == ProductFamily.Paradise_Prime_Subscriber)
            {
                var resetPartition = new List<RadioImage.UpdateFileType>() {
                    RadioImage.UpdateFileType.UBI,
                    RadioImage.UpdateFileType.Marker,
                    RadioImage.UpdateFileType.FcsResource,
                    RadioImage.UpdateFileType.EFS2,
                    RadioImage.UpdateFileType.ResetBootMark,
                    RadioImage.UpdateFileType.ResetMemoryMark
                };
                return resetPartition;
            }

            throw new LegacyCommonException(CommonErrorCode.NotSupportModel);
        }
    }

}
