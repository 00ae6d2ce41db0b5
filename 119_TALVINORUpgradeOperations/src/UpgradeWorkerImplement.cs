/*
 * Drives one firmware-and-codeplug upgrade for a radio of one product family. A constructor fixes
 * the family, the upgrade mode, a family-specific package processor and the list of partitions to
 * reset. CheckUpgradePackage then parses and validates the codeplug and firmware packages and
 * keeps the results in fields. UpgradeDeviceInfo, UpdateDevice, BootUpdateDeviceForDepot and
 * GetStructFile read those fields, so CheckUpgradePackage must run first on the same instance.
 * Each processing call gets its own data processor from the factory and disposes it before
 * returning.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.Pba;
using static Pritatro.Common.Communication.Pba.RadioImage;
using Pritatro.Common.CustomException;
using System.IO;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.PackageProcessor.FW;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Upgrade Worker Implement
    /// </summary>
    internal class UpgradeWorkerImplement : IUpgradeWorker
    {
        /// <summary>
        /// radio Info 
        /// </summary>
        private UpgradeRadioInfo upgradeRadioInfo;
        /// <summary>
        /// package processor
        /// </summary>
        private UpgradePackageProcessor packageProcessor;
        /// <summary>
        /// Upgrade Codeplug Info
        /// </summary>
        private UpgradeCodeplugInfo upgradeCodeplugInfo;
        /// <summary>
        /// Codeplug Pak Info
        /// </summary>
        private CodeplugPakInfo codeplugPakInfo;
        /// <summary>
        /// Upgrade Firmware Info
        /// </summary>
        private UpgradeFirmwareInfo upgradeFirmwareInfo;
        /// <summary>
        /// product Family
        /// </summary>
        private readonly ProductFamily _productFamily;
        /// <summary>
        /// product family
        /// </summary>
        public ProductFamily Family
        {
            get
            {
                return _productFamily;
            }
        }
        /// <summary>
        /// upgrade mode
        /// </summary>
        private UpgradeMode upgradeMode;

        /// <summary>
        /// reset partitions
        /// </summary>
        private List<UpdateFileType> resetPartitions = new List<UpdateFileType>();

        /// <summary>
        /// constructor for mature radio
        /// </summary>
        /// <param name="sourceDeviceInfo"></param>
        /// <param name="options"></param>
        /// <param name="additionalInfos"></param>
        public UpgradeWorkerImplement(PCRDeviceInfo sourceDeviceInfo, OptionsCollection options,
           Dictionary<String, Object> additionalInfos,UpgradeMode upgradeMode = UpgradeMode.CPS_NormalMode)
        {
            // The mode is stored before UpgradeRadioInfo is built because that object receives it.
            // CheckUpgradePackage later hands it to the codeplug and firmware info objects.
            this.upgradeMode = upgradeMode;
            upgradeRadioInfo = new UpgradeRadioInfo(sourceDeviceInfo, options, additionalInfos,this.upgradeMode);
            _productFamily = upgradeRadioInfo.ProductFamily;
            // The family comes from the radio info built from the source device, not from a caller
            // argument. It selects which package processor the factory returns, and that processor
            // supplies the reset partitions below and validates packages later.
            packageProcessor = UpgradeFactoryMethod.CreateUpgradePackageProcessor(_productFamily,upgradeRadioInfo);

            // Each mode asks the processor for its own partition list. A mode value matching no
            // case keeps the empty list from the field initializer, which is then passed to
            // UpgradeCodeplugInfo unchanged.
            switch (upgradeMode)
            {
                case UpgradeMode.CPS_NormalMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForCPSNormalMode();
                    break;

                case UpgradeMode.CPS_RecoverMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForRecover();
                    break;

                case UpgradeMode.Depot_NormalMode:
                    // The two depot modes share one processor call and differ only by the flag:
                    // true for the normal depot mode, false for boot mode.
                    resetPartitions = packageProcessor.GetResetPartitionsForDepot(true, _productFamily);
                    break;

                case UpgradeMode.Depot_BootMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForDepot(false, _productFamily);
                    break;
            }
        }

        /// <summary>
        /// constructor for blank radio
        /// </summary>
        /// <param name="productFamily"></param>
        public UpgradeWorkerImplement(ProductFamily productFamily, UpgradeMode upgradeMode = UpgradeMode.CPS_NormalMode)
        {
            this.upgradeMode = upgradeMode;
            // Radio info is built from the family alone, with no device info, options or
            // additional infos. The rest mirrors the other constructor, so a change to partition
            // selection must be made in both.
            upgradeRadioInfo = new UpgradeRadioInfo(productFamily);
            _productFamily = upgradeRadioInfo.ProductFamily;
            packageProcessor = UpgradeFactoryMethod.CreateUpgradePackageProcessor(_productFamily,upgradeRadioInfo);

            switch (upgradeMode)
            {
                case UpgradeMode.CPS_NormalMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForCPSNormalMode();
                    break;

                case UpgradeMode.CPS_RecoverMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForRecover();
                    break;

                case UpgradeMode.Depot_NormalMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForDepot(true,productFamily);
                    break;

                case UpgradeMode.Depot_BootMode:
                    resetPartitions = packageProcessor.GetResetPartitionsForDepot(false, productFamily);
                    break;
            }
        }

        /// <summary>
        /// check whether the passed firmware and codeplug pair is match or not
        /// </summary>
        /// <param name="upgradePair"></param>
        public void CheckUpgradePackage(PCRFirmwareCodeplugPair upgradePair)
        {
            // The codeplug's RM file must exist on disk; otherwise a legacy FileNotExist exception
            // is thrown before any field is replaced, so earlier parse results stay in place.
            String rmPath = upgradePair.PCRCodeplug.RMFile.Url;
            if (!File.Exists(rmPath))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileNotExist);
            }

            // The path returned for the RM file feeds the codeplug info, together with the reset
            // partitions and mode chosen at construction.
            string uccPath = CSecure.RetrieveUpdateInfo(rmPath);
            upgradeCodeplugInfo = new UpgradeCodeplugInfo(uccPath, upgradeRadioInfo, _productFamily, resetPartitions, upgradeMode);
            upgradeCodeplugInfo.Parse(); // for ish files
            packageProcessor.Validate(upgradeCodeplugInfo);

            // This runs only after the codeplug info has passed validation above, so a codeplug
            // rejected there stops the method before either package description is parsed.
            codeplugPakInfo = new CodeplugPakInfo(upgradePair.PCRCodeplug.PackageDescription, upgradeRadioInfo);
            codeplugPakInfo.Parse();    // for pkg files

            // The codeplug package info must be parsed first because the firmware info is built
            // from it. Firmware validation comes last, so a failure at any step leaves the later
            // fields null or holding values from an earlier call.
            upgradeFirmwareInfo = new UpgradeFirmwareInfo(upgradePair.PCRFirmware.PackageDescription, upgradeRadioInfo, codeplugPakInfo, upgradeMode);
            upgradeFirmwareInfo.Parse();

            packageProcessor.Validate(upgradeFirmwareInfo);
        }



        /// <summary>
        /// return ProductFamily
        /// </summary>
        /// <param name="upgradePair"></param>
        /// <returns></returns>
        public static ProductFamily GetProductFamily(PCRFirmwareCodeplugPair upgradePair)
        {
            ProductFamily productFamily;
            // A null radio info is passed because only the package UUID is read here and Parse is
            // not called, so no worker instance is needed.
            var codeplugInfo = new CodeplugPakInfo(upgradePair.PCRCodeplug.PackageDescription, null);
            // The UUID is compared as an exact string, and several UUIDs map to Capacity.
            switch (codeplugInfo.GetUUID())
            {
                case "D105ADD323864E539B513A65076458D3":
                    productFamily = ProductFamily.XPR_M;
                    break;

                case "06CE7B7163C0456A845A6E13421F0AE4":
                    productFamily = ProductFamily.XPR_P;
                    break;

                case "0C78E1B906C54D3A8F264CE5C4F0B9DF":
                case "9F6C2442C375421981A8987115FC9ADE":
                case "1EC82E1A4AE2B4F1A8AC27E8039CB7E4":
                case "EBCCE9BF33B14896B5C2E7E3AA19AF0F":
                case "106F58B631044D63B41F0C0D7720758D":
                case "0571AFE244664F999A96B020E82DC69C":
                case "0C0D6EE58204FBDEBB8860C631AB465A":
                case "C4FC39D8DEF24B779D1CB719AF26A269":
                case "C52A3D4953FE469D8E11F05B143E8C56":
                    productFamily = ProductFamily.Capacity;
                    break;


                case "AF5DAB63F4FC4926BB9000A6F18AF3DC":
                    productFamily = ProductFamily.XiR_P;
                    break;

                // An unrecognised UUID yields UNKNOWN rather than an exception, so the caller
                // decides how to treat it.
                default:
                    productFamily = ProductFamily.UNKNOWN;
                    break;
            }
            return productFamily;
        }

        /// <summary>
        /// get the new radio info after upgrade 
        /// </summary>
        /// <param name="sourceDeviceInfo"></param>
        /// <returns>upgrade radio info</returns>
        public PCRDeviceInfo UpgradeDeviceInfo(PCRDeviceInfo sourceDeviceInfo)
        {
            // The radio info object held since construction produces the result from the parsed
            // firmware info and the codeplug's target version. Both are null until
            // CheckUpgradePackage has run.
            return upgradeRadioInfo.Upgrade(upgradeFirmwareInfo, upgradeCodeplugInfo.TargetCodeplugVersion);
        }
        /// <summary>
        /// update device
        /// </summary>
        /// <param name="sourcePba"></param>
        /// <param name="upgradedDeviceInfo"></param>
        /// <returns>upgrade pba object</returns>
        public PbaObject UpdateDevice(PbaObject sourcePba,PCRDeviceInfo upgradedDeviceInfo)
        {
            // A new processor is created for this call and disposed when the block exits,
            // including when an upgrader throws.
            using (var processor = GetProcessor())
            {
                // Init takes the ISH version from the codeplug info and the PSDT file path from
                // the firmware info. It must come before both upgraders, which share this
                // processor.
                processor.Init(upgradeCodeplugInfo.IshVersion, upgradeFirmwareInfo.PsdtFilePath);

                // first upgrade the codeplug data
                CodeplugDataUpgrader codeplugUpgrader = new CodeplugDataUpgrader(_productFamily, sourcePba, processor, upgradeCodeplugInfo);
                // The codeplug step turns the source PBA into a new PBA for the update package.
                // Firmware images are then filled into that object, so the two steps cannot be
                // swapped.
                PbaObject pbaForUpdatePackage = codeplugUpgrader.Ugrade();

                // then fill the firmware images into pbaForUpdatePackage.
                FirmwareUpgrader firmwareUpgrader = new FirmwareUpgrader(_productFamily, upgradeFirmwareInfo,processor,packageProcessor);
                // The images are written into the same object that is returned below.
                firmwareUpgrader.FillFirmwareImages(pbaForUpdatePackage);

                return pbaForUpdatePackage;
            }
        }

        /// <summary>
        /// Boot Update Device For Depot
        /// </summary>
        /// <returns></returns>
        public PbaObject BootUpdateDeviceForDepot()
        {
            using (var processor = GetProcessor())
            {
                processor.Init(upgradeCodeplugInfo.IshVersion, upgradeFirmwareInfo.PsdtFilePath);

                // first upgrade the codeplug data
                CodeplugDataUpgrader codeplugUpgrader = new CodeplugDataUpgrader(_productFamily, null, processor, upgradeCodeplugInfo);
                // In depot boot mode there is no source PBA, so the upgrader gets null and
                // BootUpgrade builds the package PBA without one. The firmware step then matches
                // UpdateDevice.
                PbaObject pbaForUpdatePackage = codeplugUpgrader.BootUpgrade();

                // then fill the firmware images into pbaForUpdatePackage.
                FirmwareUpgrader firmwareUpgrader = new FirmwareUpgrader(_productFamily, upgradeFirmwareInfo, processor, packageProcessor);
                firmwareUpgrader.FillFirmwareImages(pbaForUpdatePackage);
                return pbaForUpdatePackage;
            }
        }

        /// <summary>
        /// sync CodeplugData Into Update Image
        /// </summary>
        /// <param name="pba"></param>
        /// <param name="partitionsToSync"></param>
        /// <param name="structureFile"></param>
        public void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            // Unlike the update methods, this path makes no Init call and uses no field filled by
            // CheckUpgradePackage; only the family picks the processor.
            using (var processor = GetProcessor())
            {
                processor.SyncCodeplugDataIntoUpdateImage(pba, partitionsToSync, structureFile);
            }
        }

        /// <summary>
        /// get processor
        /// </summary>
        /// <returns></returns>
        private UpgradeDataProcessor GetProcessor()
        {
            // The factory is keyed only by the product family, so every call yields a processor
            // for the family fixed at construction.
            return UpgradeFactoryMethod.CreateDataProcessor(_productFamily);
        }

        /// <summary>
        /// Get Struct File.
        /// </summary>
        /// <returns></returns>
        public UpdateStructureFile GetStructFile()
        {
            // This is null until CheckUpgradePackage has created the codeplug info, and each later
            // call of that method replaces it.
            return upgradeCodeplugInfo.StructFile;
        }
    }
}
