/*
 * Checks and lists the firmware parts for a subscriber package family, on top of its parent's
 * rules. Validate runs the parent's checks first. It then throws a LegacyCommonException with a
 * part-specific code for the first required file that is missing. GetFirmwareUpgradeItems builds
 * the ordered item list, copies NeedUpdate from a parent item onto the items that depend on it,
 * and stamps every item with the radio's device UUID. Because the list step writes NeedUpdate back
 * into upgradeFirmwareInfo, any later reader of that same object sees the changed flags.
 */
using System.Collections.Generic;
using IshUpgradeUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    class GemstoneSubscriberPackageProcessor : GemstonePlatformPackageProcessor
    {
        #region UpgradePackageProcessor Methods
        public override void Validate(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            // Parent checks run first, so their errors take precedence when several parts are
            // missing.
            base.Validate(upgradeFirmwareInfo);
            CodeplugPakInfo codeplugPakInfo = upgradeFirmwareInfo.GetCodeplugPakInfo();

            if (!upgradeFirmwareInfo.AppUtilities.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.AppUpgradePackError);
            }

            // ControlHead may be absent only when it is not flagged for update. This reads
            // NeedUpdate as it stands when Validate runs, and GetFirmwareUpgradeItems later
            // overwrites it from Firmware.
            if (!upgradeFirmwareInfo.ControlHead.HasFile && upgradeFirmwareInfo.ControlHead.NeedUpdate)
            {
                throw new LegacyCommonException(CommonErrorCode.ControlHeadUpgradePackError);
            }

            if (!upgradeFirmwareInfo.PartitionTable.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.NvramUpgradePackError);
            }

            if (!upgradeFirmwareInfo.RootFileSystem.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.RootFilesystemPackError);
            }

            if (!upgradeFirmwareInfo.Kernel.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.KernelPackError);
            }

            if (!upgradeFirmwareInfo.L3Bootloader.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.L3UpgradePackError);
            }

            if (!upgradeFirmwareInfo.Configuration.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationPackError);
            }

            // PreUpgrade is optional: its file is required only when it is flagged for update.
            if (upgradeFirmwareInfo.PreUpgrade.NeedUpdate)
            {
                if (!upgradeFirmwareInfo.PreUpgrade.HasFile)
                {
                    throw new LegacyCommonException(CommonErrorCode.ConfigurationPackError);
                }
            }

            if (!upgradeFirmwareInfo.DataImage.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugPartitionPackError);
            }

            // A PSMarker file is accepted only if the codeplug package carries PAK file data;
            // without a PSMarker file no such check is made.
            if (upgradeFirmwareInfo.PSMarker.HasFile)
            {
                if (!codeplugPakInfo.HasPAKFileData)
                {
                    throw new LegacyCommonException(CommonErrorCode.PSMarkerErrorForNoFileData);
                }
            }
        }

        public override List<UpgradeItem> GetFirmwareUpgradeItems(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            // Items are added whether or not they need an update, so the list always has twelve
            // entries, or fifteen in depot boot mode. The returned order is the order of the Add
            // calls.
            List<UpgradeItem> upgradeItems = new List<UpgradeItem>();
            upgradeItems.Add(upgradeFirmwareInfo.Firmware);
            upgradeItems.Add(upgradeFirmwareInfo.Psdt);
            upgradeItems.Add(upgradeFirmwareInfo.Configuration);
            upgradeItems.Add(upgradeFirmwareInfo.Kernel);
            // Dependent items take their parent's flag. A kernel update forces the root file
            // system, and a Psdt update forces the partition table. A firmware update forces app
            // utilities, control head, data image and PS marker: for example, Firmware.NeedUpdate
            // true sets all four true, and false clears them.
            upgradeFirmwareInfo.RootFileSystem.NeedUpdate = upgradeFirmwareInfo.Kernel.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.RootFileSystem);
            upgradeItems.Add(upgradeFirmwareInfo.L2Bootloader);
            upgradeItems.Add(upgradeFirmwareInfo.L3Bootloader);
            upgradeFirmwareInfo.AppUtilities.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.AppUtilities);
            upgradeFirmwareInfo.PartitionTable.NeedUpdate = upgradeFirmwareInfo.Psdt.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.PartitionTable);
            upgradeFirmwareInfo.ControlHead.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.ControlHead);
            upgradeFirmwareInfo.DataImage.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.DataImage);
            upgradeFirmwareInfo.PSMarker.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.PSMarker);

            // Only depot boot mode adds the file change list, the global marker and the RAM
            // downloader, each flagged for update exactly when Firmware is.
            if (upgradeFirmwareInfo.UpgradeMode == UpgradeMode.Depot_BootMode)
            {
                upgradeFirmwareInfo.FileChangeList.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
                upgradeItems.Add(upgradeFirmwareInfo.FileChangeList);
                upgradeFirmwareInfo.GlobalMarker.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
                upgradeItems.Add(upgradeFirmwareInfo.GlobalMarker);
                upgradeFirmwareInfo.RamDownloader.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
                upgradeItems.Add(upgradeFirmwareInfo.RamDownloader);
            }

            foreach (UpgradeItem item in upgradeItems)
            {
                // RadioInfo must be assigned on this processor before the call, because the device
                // UUID is read from it for each item.
                item.ProductUUID = RadioInfo.DeviceUUID;
            }

            return upgradeItems;
        }
        #endregion
    }
}
