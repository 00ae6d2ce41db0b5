/*
 * Turns a device's codeplug and a firmware/codeplug package pair into an upgraded PBA. Each public
 * upgrade path checks the product family against a support set, builds an UpgradeWorkerImplement
 * in the matching UpgradeMode, has it check the package, and then runs it. Normal, recover and
 * depot-normal runs share DoUpgrade. Depot boot mode has no source codeplug, so it takes its
 * family from the package UUID and uses DoBootUpgradeForDepot instead. The structure file kept in
 * the result is what SyncCodeplugDataIntoUpdateImage later needs. Version and ability queries go
 * to the package processor the factory creates for the family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using CommonUtility;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.Upgrade.Operations
{
    public class RadioUpgrade : IRadioUpgrade
    {
        #region IRadioUpgrade Members

        /// <summary>
        /// Returns null rather than throwing when the family is outside the upgrade support set, so
        /// callers must handle a null result.
        /// </summary>
        public RadioUpgradeResult Upgrade(KeyValuePair<PCRDeviceInfo, PbaObject> sourceCodeplug, PCRFirmwareCodeplugPair upgradePair, OptionsCollection options, Dictionary<string, object> additionalInfos)
        {
            var productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(sourceCodeplug.Key.Family);
            if(false == UpgradeSupportContants.UpgradeSupportProductFamily.Contains(productFamily))
            {
                return null;
            }

            IUpgradeWorker worker = InitWorker(sourceCodeplug.Key, upgradePair, options, additionalInfos);
            return DoUpgrade(worker, sourceCodeplug);
        }

        /// <summary>
        /// Same flow as Upgrade, but gated by the recover support set and run in CPS_RecoverMode;
        /// it also returns null for unsupported families.
        /// </summary>
        public RadioUpgradeResult Recover(KeyValuePair<PCRDeviceInfo, PbaObject> sourceCodeplug, PCRFirmwareCodeplugPair upgradePair, OptionsCollection options, Dictionary<string, object> additionalInfos)
        {
            var productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(sourceCodeplug.Key.Family);
            if (false == UpgradeSupportContants.RecoverSupportProductFamily.Contains(productFamily))
            {
                return null;
            }

            IUpgradeWorker worker = InitWorker(sourceCodeplug.Key, upgradePair, options, additionalInfos, UpgradeMode.CPS_RecoverMode);
            return DoUpgrade(worker, sourceCodeplug);
        }

        /// <summary>
        /// The package is checked before the worker is returned, so DoUpgrade only receives workers
        /// whose CheckUpgradePackage has already run. The mode defaults to CPS_NormalMode.
        /// </summary>
        private IUpgradeWorker InitWorker(PCRDeviceInfo deviceInfo, PCRFirmwareCodeplugPair upgradePair, OptionsCollection options, Dictionary<string, object> additionalInfos, UpgradeMode upgradeMode = UpgradeMode.CPS_NormalMode)
        {
            var worker = new UpgradeWorkerImplement(deviceInfo, options, additionalInfos, upgradeMode);
            worker.CheckUpgradePackage(upgradePair);
            return worker;
        }

        /// <summary>
        /// Boot-mode workers are built from a family alone, because this path has no device info.
        /// </summary>
        private IUpgradeWorker InitBootModeWorker(PCRFirmwareCodeplugPair upgradePair, ProductFamily family, UpgradeMode upgradeMode = UpgradeMode.Depot_BootMode)
        {
            var worker = new UpgradeWorkerImplement(family, upgradeMode);
            worker.CheckUpgradePackage(upgradePair);
            return worker;
        }

        /// <summary>
        /// Order matters: the device info returned by UpgradeDeviceInfo is passed to UpdateDevice,
        /// and the structure file is fetched only after the update has run.
        /// </summary>
        private RadioUpgradeResult DoUpgrade(IUpgradeWorker worker, KeyValuePair<PCRDeviceInfo, PbaObject> sourceCodeplug)
        {
            PCRRadioUpgradeResult result = new PCRRadioUpgradeResult();
            var deviceInfo = worker.UpgradeDeviceInfo(sourceCodeplug.Key);
            result.DeviceInfo = deviceInfo;
            result.Pba = worker.UpdateDevice(sourceCodeplug.Value, deviceInfo);
            result.StructureFile = worker.GetStructFile();

            return result;
        }

        /// <summary>
        /// Only a partial parse of the firmware package description is done. No family support
        /// check is made before the factory is asked for a processor.
        /// </summary>
        public Dictionary<string, string> GetPackagesVersions(ProductFamily family, PCRFirmwareCodeplugPair upgradePair)
        {
            UpgradeFirmwareInfo firmwareInfo = new UpgradeFirmwareInfo(upgradePair.PCRFirmware.PackageDescription);
            firmwareInfo.ParsePartial();
            return UpgradeFactoryMethod.CreateUpgradePackageProcessor(family).GetPackagesVersions(firmwareInfo);
        }

        /// <summary>
        /// Unsupported families return false without creating a processor; otherwise the family's
        /// processor judges the PBA.
        /// </summary>
        public bool HasUpgradeAbility(DeviceInfo deviceInfo, PbaObject pba)
        {
            ProductFamily productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family);
            if (false == UpgradeSupportContants.UpgradeSupportProductFamily.Contains(productFamily))
            {
                return false;
            }

            return UpgradeFactoryMethod.CreateUpgradePackageProcessor(productFamily).HasUpgradeAbility(pba);
        }

        /// <summary>
        /// radioUpgradeResult is expected to be the PCRRadioUpgradeResult produced by DoUpgrade,
        /// since its StructureFile is handed to the worker. Unsupported families return without
        /// doing anything.
        /// </summary>
        public void SyncCodeplugDataIntoUpdateImage(ProductFamily productFamily, PbaObject pba, IList<byte> partitionsToSync, RadioUpgradeResult radioUpgradeResult)
        {
            if (!UpgradeSupportContants.UpgradeSupportProductFamily.Contains(productFamily))
            {
                return;
            }

            var worker = new UpgradeWorkerImplement(productFamily);
            var result = radioUpgradeResult as PCRRadioUpgradeResult;
            worker.SyncCodeplugDataIntoUpdateImage(pba, partitionsToSync, result.StructureFile);
        }

        /// <summary>
        /// The depot paths throw NotSupportModel for unsupported families instead of returning
        /// null.
        /// </summary>
        public RadioUpgradeResult NormalModeUpgradeForDepot(KeyValuePair<PCRDeviceInfo, PbaObject> sourceCodeplug, PCRFirmwareCodeplugPair upgradePair, OptionsCollection options, Dictionary<string, object> additionalInfos)
        {
            var productFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(sourceCodeplug.Key.Family);
            if (false == UpgradeSupportContants.DepotUpgradeSupportProductFamilyNormalAndBoot.Contains(productFamily))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.NotSupportModel);
            }

            IUpgradeWorker worker = InitWorker(sourceCodeplug.Key, upgradePair, options, additionalInfos, UpgradeMode.Depot_NormalMode);
            return DoUpgrade(worker, sourceCodeplug);
        }

        public RadioUpgradeResult BootModeUpgradeForDepot(PCRFirmwareCodeplugPair upgradePair)
        {
            // With no device info available, the family is derived from the codeplug package UUID.
            ProductFamily productFamily = GetProductFamily(upgradePair);
            if (false == UpgradeSupportContants.DepotUpgradeSupportProductFamilyNormalAndBoot.Contains(productFamily))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.NotSupportModel);
            }

            IUpgradeWorker worker = InitBootModeWorker(upgradePair, productFamily, UpgradeMode.Depot_BootMode);
            return DoBootUpgradeForDepot(worker);
        }

        /// <summary>
        /// Maps the codeplug package UUID to a family by exact string match. Several UUIDs share
        /// one family, and any UUID not listed yields ProductFamily.Unknown.
        /// </summary>
        private ProductFamily GetProductFamily(PCRFirmwareCodeplugPair upgradePair)
        {
            var cpPakInfo = new CodeplugPakInfo(upgradePair.PCRCodeplug.PackageDescription);
            Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Unknown;
            switch (cpPakInfo.GetUUID())
            {
                case "D105ADD323864E539B513A65076458D3": // Cardea
                    productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTRO_Subscriber;
                    break;
                case "06CE7B7163C0456A845A6E13421F0AE4": // blissPulsK200
                    productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IDAS;
                    break;
                case "0C78E1B906C54D3A8F264CE5C4F0B9DF": // blissPulsK500
                case "9F6C2442C375421981A8987115FC9ADE": // BliassPulsK600s
                case "1EC82E1A4AE2B4F1A8AC27E8039CB7E4": // blissPls LMR
                case "0571AFE244664F999A96B020E82DC69C": // blissPls LTE
                case "EBCCE9BF33B14896B5C2E7E3AA19AF0F": // blissPls K900
                case "106F58B631044D63B41F0C0D7720758D": // blissPls M680
                case "0C0D6EE58204FBDEBB8860C631AB465A": // blissPls K200 001
                case "C4FC39D8DEF24B779D1CB719AF26A269": // blissPls K500 001
                case "C52A3D4953FE469D8E11F05B143E8C56": // blissPls M600 001
                    productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Paradise_Subscriber;
                    break;
                case "AF5DAB63F4FC4926BB9000A6F18AF3DC": // Paradise_Prime
                    productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Paradise_Prime_Subscriber;
                    break;
                default:
                    productFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Unknown;
                    break;
            }

            return productFamily;
        }

        /// <summary>
        /// The boot-mode result carries the updated PBA and a new DeviceInfo with only Family
        /// filled in, converted from the worker's family. StructureFile is left unset.
        /// </summary>
        private RadioUpgradeResult DoBootUpgradeForDepot(IUpgradeWorker worker)
        {
            PCRRadioUpgradeResult result = new PCRRadioUpgradeResult();
            result.Pba = worker.BootUpdateDeviceForDepot();
            result.DeviceInfo = new DeviceInfo();
            result.DeviceInfo.Family = CommonUtility.ProductFamilyConverter.ToCCCProduectFamily(worker.Family);

            return result;
        }
        #endregion
    }
}
