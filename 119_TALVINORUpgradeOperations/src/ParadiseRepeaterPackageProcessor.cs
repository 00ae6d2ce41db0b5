/*
 * Package rules for a repeater family, on top of its platform parent. Validate requires DSP and L3
 * files, a DTP file only when the radio has DTP features enabled, and non-empty content for every
 * boot script. GetFirmwareUpgradeItems lists the matching items, appends the package's FRU
 * firmwares and boot scripts, and stamps each item with the device UUID. Both methods read
 * RadioInfo, so it must be set before either is called.
 */
using System.Collections.Generic;
using IshUpgradeUtility;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.Upgrade.Operations
{
    class ParadiseRepeaterPackageProcessor : GemstonePlatformPackageProcessor
    {
        #region UpgradePackageProcessor Methods
        public override void Validate(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            base.Validate(upgradeFirmwareInfo);

            if (!upgradeFirmwareInfo.DspFirmware.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.DspUpgradePackError);
            }

            // DTP firmware is required only when the radio reports DTP features; otherwise a
            // missing DTP file is accepted.
            if (RadioInfo.IsDtpFeaturesEnabled)
            {
                if (!upgradeFirmwareInfo.DtpFirmware.HasFile)
                {
                    throw new LegacyCommonException(CommonErrorCode.DtpUpgradePackError);
                }
            }

            if (!upgradeFirmwareInfo.L3Bootloader.HasFile)
            {
                throw new LegacyCommonException(CommonErrorCode.L3UpgradePackError);
            }

            // Each script must be non-null and non-empty; an empty ScriptContents collection
            // passes.
            foreach (string scriptFileContent in upgradeFirmwareInfo.ScriptContents)
            {
                if (string.IsNullOrEmpty(scriptFileContent))
                {
                    throw new LegacyCommonException(CommonErrorCode.BootScriptPackError);
                }
            }
        }

        public override List<UpgradeItem> GetFirmwareUpgradeItems(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            List<UpgradeItem> upgradeItems = new List<UpgradeItem>();
            // When DTP features are enabled, DTP firmware is the first item in the list.
            if (RadioInfo.IsDtpFeaturesEnabled)
            {
                upgradeItems.Add(upgradeFirmwareInfo.DtpFirmware);
            }
            upgradeItems.Add(upgradeFirmwareInfo.Firmware);
            upgradeItems.Add(upgradeFirmwareInfo.DspFirmware);
            upgradeItems.Add(upgradeFirmwareInfo.Psdt);
            upgradeItems.Add(upgradeFirmwareInfo.L2Bootloader);
            upgradeItems.Add(upgradeFirmwareInfo.L3Bootloader);
            // The partition table takes Psdt's update flag, and this value is written back into
            // upgradeFirmwareInfo.
            upgradeFirmwareInfo.PartitionTable.NeedUpdate = upgradeFirmwareInfo.Psdt.NeedUpdate;
            upgradeItems.Add(upgradeFirmwareInfo.PartitionTable);
            // FRU firmwares and boot scripts come from the package and are appended in the order
            // returned, so the list length varies with the package.
            List<UpgradeItem> fruFirmwares = upgradeFirmwareInfo.GetFruFirmwares();
            upgradeItems.AddRange(fruFirmwares);
            List<UpgradeItem> bootScripts = upgradeFirmwareInfo.GetBootScripts();
            upgradeItems.AddRange(bootScripts);

            // Only depot boot mode adds the RAM downloader, flagged for update exactly when
            // Firmware is.
            if (upgradeFirmwareInfo.UpgradeMode == UpgradeMode.Depot_BootMode)
            {
                upgradeFirmwareInfo.RamDownloader.NeedUpdate = upgradeFirmwareInfo.Firmware.NeedUpdate;
                upgradeItems.Add(upgradeFirmwareInfo.RamDownloader);
            }

            foreach (UpgradeItem item in upgradeItems)
            {
                item.ProductUUID = RadioInfo.DeviceUUID;
            }

            return upgradeItems;
        }
        #endregion
    }
}
