/*
 * Builds the upgrade plan and codeplug image data for one repeater family on top of
 * BaseUpgradeWorker. Both constructors run Init, which sets up a big-endian ISH handler and the
 * three codeplug items. ConvertDeviceInfo2UpdateItem fills those items, the L2 bootloader, the
 * firmware and the PSDT with the device's versions and UUID, and returns them in that order.
 * AppendImageFile2Pba turns an S-record codeplug file into ISH data and adds it to the PBA as one
 * partition, skipping a partition that is already present. The pre-update and family-check hooks
 * add nothing.
 */
namespace TALVINOR.Upgrade.Operations
{
    using System;
    using System.Collections.Generic;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.Common.Communication.Pba.RadioImage;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.Utilities.Extensions;
    using Pritatro.CommonCPS.Server.EntityModel;

    internal class MatrixRepeaterUpgradeWorker : BaseUpgradeWorker
    {
        #region Ctor
        public MatrixRepeaterUpgradeWorker(PCRDeviceInfo sourceDeviceInfo, OptionsCollection options)
            : base(sourceDeviceInfo, options)
        {
            this.Init();
        }

        public MatrixRepeaterUpgradeWorker()
        {
            this.Init();
        }

        private void Init()
        {
            this.ishHandler = new IshHandler(EndianTypeEnum.BigEndian);
            // The array holds the codeplug fields as they are when Init runs.
            // ConvertDeviceInfo2UpdateItem walks this array, so a codeplug left out here is never
            // added to the plan.
            this.codeplugs = new[] { this.codeplug_app, this.codeplug_sec, this.codeplug_tuning };
        }

        #endregion

        public override void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            throw new NotImplementedException();
        }

        protected override List<UpgradeItem> ConvertDeviceInfo2UpdateItem()
        {
            var updateItems = new List<UpgradeItem>();

            // fill codeplugs
            foreach (var codeplug in this.codeplugs)
            {
                // All three codeplugs get the same structure file, the same source and target
                // codeplug versions and the same UUID. The bootloader, firmware and PSDT below get
                // only a source version and the UUID.
                codeplug.StructureFile = this.structFile;
                codeplug.SourceVersion = this.currCPVer;
                codeplug.TargetVersion = this.targetCPVersion;
                codeplug.ProductUUID = this.deviceUUID;
                updateItems.Add(codeplug);
            }

            // fill __Boot
            this.l2Bootloader.SourceVersion = this.currBLVer;
            this.l2Bootloader.ProductUUID = this.deviceUUID;
            updateItems.Add(this.l2Bootloader);

            // fill __Firmware
            this.firmware.SourceVersion = this.currFWVer;
            this.firmware.ProductUUID = this.deviceUUID;
            updateItems.Add(this.firmware);

            // fill __PSDT
            this.PSDT.SourceVersion = this.currPSDTVer;
            this.PSDT.ProductUUID = this.deviceUUID;
            updateItems.Add(this.PSDT);

            return updateItems;
        }

        protected override List<UpgradeItem> ConvertDeviceInfo2PreUpdateItem()
        {
            // This family has no pre-update stage, and it reports that with null rather than an
            // empty list.
            return null;
        }

        protected override void GenerateUpdateDeviceData(PbaObject pba, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
        }

        protected override void ValidateFamilySpecialUpdateInfo()
        {
        }

        protected override void AppendImageFile2Pba(byte[] fileData, UpdateFileType type, PbaObject pba, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            var updatePath = string.Empty;

            // Only the three codeplug types map to a partition path. Any other type throws before
            // the PBA is touched.
            switch (type)
            {
                case UpdateFileType.Codeplug_App:
                    updatePath = "CPGA";
                    break;

                case UpdateFileType.Codeplug_Tuning:
                    updatePath = "TUNA";
                    break;

                case UpdateFileType.Codeplug_SecureApp:
                    updatePath = "SECA";
                    break;

                default:
                    throw new Exception("Unsupported Codeplug Partition For MatrixRepeater - " + type);
            }

            // If a partition with this ID is already in the PBA, a repeat call for the same type
            // keeps the existing partition and adds nothing.
            if (pba.CodeplugData.DataPartitions.Exists(c => c.PartitionID == type.ToPartitionID()))
            {
                return;
            }

            // A codeplug counts as compressed unless CodeplugCompressedCache holds an entry for
            // this type.
            var isCompressed = true;
            if (this.CodeplugCompressedCache.ContainsKey(type))
            {
                isCompressed = this.CodeplugCompressedCache[type];
            }

            // for patch function, map the ish component to its codeplug form
            int ishComponent = this.ishComp;
            // Component values 30, 23 or 20, and 10 become 3, 2 and 1. Any other value passes
            // through unchanged, for example 2 stays 2.
            switch (ishComponent)
            {
                case 30:
                    ishComponent = 3;
                    break;
                case 23:
                case 20:
                    ishComponent = 2;
                    break;
                case 10:
                    ishComponent = 1;
                    break;
            }

            List<IshData> ishDataList = null;
            // Parses the S-record data into ISH entries, using the PSDT file, the path chosen
            // above and the mapped component.
            ishDataList = this.ishHandler.LoadSREC2ISHData(fileData, isCompressed, maxIshTypeItemNumber, this.PSDTFilePath, updatePath, ishComponent);
            DataPartition dataPartition = new DataPartition();
            dataPartition.PartitionID = type.ToPartitionID();
            foreach (IshData ishData in ishDataList)
            {
                // Blocks are written big-endian, which matches the handler created in Init.
                DataBlock dataBlock = ishData.ToDataBlock(EndianTypeEnum.BigEndian);
                dataPartition.DataBlocks.Add(dataBlock);
            }

            pba.CodeplugData.DataPartitions.Add(dataPartition);
        }
    }
}
