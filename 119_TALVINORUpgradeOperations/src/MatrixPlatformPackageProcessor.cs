/*
 * Package rules for a platform whose upgrade uses an L2 bootloader, main firmware, DSP firmware
 * and Psdt. Validate adds RAM downloader, L2 bootloader and DSP file checks after the base Psdt
 * and firmware checks. GetFirmwareUpgradeItems returns those four items in a fixed order, each
 * stamped with the device UUID. GetPackagesVersions reports two target versions, and
 * HasUpgradeAbility decides from the radio's PBA data.
 */
using System.Collections.Generic;
using System.Linq;
using IshUpgradeUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    class MatrixPlatformPackageProcessor : UpgradePackageProcessor
    {
        #region UpgradePackageProcessor Methods
        public override void Validate(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            base.Validate(upgradeFirmwareInfo);

            if (!upgradeFirmwareInfo.RamDownloader.HasFile
                )
            {
                throw new LegacyCommonException(CommonErrorCode.RamDownloaderPackError);
            }

            if (!upgradeFirmwareInfo.L2Bootloader.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.L2UpgradePackError);
            }

            if (!upgradeFirmwareInfo.DspFirmware.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.DspUpgradePackError);
            }
        }

        public override List<UpgradeItem> GetFirmwareUpgradeItems(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            List<UpgradeItem> upgradeItems = new List<UpgradeItem>();
            upgradeItems.Add(upgradeFirmwareInfo.L2Bootloader);
            upgradeItems.Add(upgradeFirmwareInfo.Firmware);
            upgradeItems.Add(upgradeFirmwareInfo.DspFirmware);
            upgradeItems.Add(upgradeFirmwareInfo.Psdt);

            // RadioInfo must be set before this runs, since each item's ProductUUID is taken from
            // its DeviceUUID.
            foreach (UpgradeItem item in upgradeItems)
            {
                item.ProductUUID = RadioInfo.DeviceUUID;
            }

            return upgradeItems;
        }

        public override Dictionary<string, string> GetPackagesVersions(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            // Only the L2 bootloader and Psdt target versions are reported, each under a fixed
            // key.
            return new Dictionary<string, string>
            {
                   { "CS_BLVER", upgradeFirmwareInfo.L2Bootloader.TargetVersion},
                   { "CS_PSDTVER", upgradeFirmwareInfo.Psdt.TargetVersion}
            };
        }

        public override bool HasUpgradeAbility(PbaObject pba)
        {
            // The PBA is checked against the L2 boot, firmware and DSP firmware partitions. Only
            // if that check passes must it also hold at least one memory image.
            List<PcrPartition> checkPartitions = new List<PcrPartition> { PcrPartition.L2Boot_Partition, PcrPartition.Firmware_Partition, PcrPartition.DSP_Firmware_Partition };
            bool result = pba.CheckContainsPartitions(checkPartitions);
            if (result)
            {
                result = pba.UpdateData.MemoryImages.Any();
            }

            return result;
        }

        #endregion
    }

}
