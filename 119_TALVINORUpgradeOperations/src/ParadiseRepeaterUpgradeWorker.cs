/*
 * Builds the upgrade plan and codeplug image data for a second repeater family, reusing the flow
 * of BaseUpgradeWorker. Both constructors run Init, which sets up a little-endian ISH handler and
 * four codeplug items. Before the base class checks the update info, the TX frequency range is
 * read from the PBA and reduced to a band name, which is kept in freqTypeOfAndros.
 * ConvertDeviceInfo2UpdateItem fills codeplugs, optional DTP firmware, firmware, PSDT, both
 * bootloaders, the partition table, FRU files and scripts with the device's versions and UUID.
 * ValidateFamilySpecialUpdateInfo stops the run when a required file is missing, and
 * AppendImageFile2Pba turns SQLite codeplug data into one PBA partition per call.
 */
namespace TALVINOR.Upgrade.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.Common.Communication.Pba.RadioImage;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.Utilities.Extensions;
    using Pritatro.CommonCPS.Server.EntityModel;

    internal class ParadiseRepeaterUpgradeWorker : BaseUpgradeWorker
    {
        #region Ctor
        public ParadiseRepeaterUpgradeWorker(PCRDeviceInfo sourceDeviceInfo, OptionsCollection options)
            : base(sourceDeviceInfo, options)
        {
            this.Init();
        }

        public ParadiseRepeaterUpgradeWorker()
        {
            this.Init();
        }

        private void Init()
        {
            this.ishHandler = new IshHandler(EndianTypeEnum.LittleEndian);
            this.codeplugs = new[] { this.codeplug_app, this.codeplug_sec, this.codeplug_tuning, this.codeplug_cfs };
        }

        #endregion

        #region Overrides

        protected override void BeforeCheckUpdateInfoType(PbaObject pbaObject)
        {
            // Partition 0x81 must hold a block of type 0x1010. First throws
            // InvalidOperationException when that block is absent.
            var transmitData = pbaObject.CodeplugData.DataPartitions.Where(p => p.PartitionID == 0x81).FirstOrDefault();
            var frequencyBlock = transmitData.DataBlocks.Where(b => b.BlockType == 0x1010).First();
            // The band name is stored before the base step runs, so it is already set for anything
            // that step calls.
            this.freqTypeOfAndros = this.GetFreqType(frequencyBlock.PacketValue);
            base.BeforeCheckUpdateInfoType(pbaObject);
        }

        /// <summary>
        /// Reads two 4-byte values at offsets 40 and 44 of the block, low byte first, and divides
        /// each by 200000. It then picks a band name from the pair and returns an empty string when
        /// no range fits.
        /// </summary>
        private string GetFreqType(byte[] bufBlockData)
        {
            byte[] freqStartPos = { 40 }; // tx freq start at position 40
            byte[] freqStopPos = { 44 }; // tx freq stop at position 44
            double[] startFreq = new double[1];
            double[] stopFreq = new double[1];

            for (int i = 0; i < freqStartPos.Length; i++)
            {
                // ---- calculate start tx frequency ---- 
                // copy data from Codeplug_App_OEM_0 into temporary buffer
                byte[] txStart = new byte[4];
                // Copies bytes 40 to 43. Together with the read at offset 44, the block must be at
                // least 48 bytes long.
                Array.Copy(bufBlockData, freqStartPos[i], txStart, 0, 4);
                int startTxFreq = 0;
                // The loop walks from the last byte to the first, so the first byte ends up
                // lowest. For example, the bytes 40 17 A2 01 give 0x01A21740, which is 27,400,000.
                for (int j = 3; j >= 0; j--)
                {
                    startTxFreq = (startTxFreq << 8) + txStart[j];
                }

                // Both operands are integers, so the quotient is a whole number before it becomes
                // a double. For example, 27,400,000 gives 137.
                double freq = startTxFreq / 200000;
                startFreq[i] = freq;
            }

            for (int i = 0; i < freqStopPos.Length; i++)
            {
                // ---- calculate stop frequency ---- 
                // copy data from Codeplug_App_OEM_0 into temporary buffer
                byte[] stopRx = new byte[4];
                Array.Copy(bufBlockData, freqStopPos[i], stopRx, 0, 4);
                int stopRxFreq = 0;
                for (int j = 3; j >= 0; j--)
                {
                    stopRxFreq = (stopRxFreq << 8) + stopRx[j];
                }

                // The stop value at offset 44 is converted the same way, for example 34,800,000
                // gives 174.
                double freq = stopRxFreq / 200000;
                stopFreq[i] = freq;
            }

            string returnStr = string.Empty;

            returnStr = string.Empty;
            double startRxValue = startFreq[0];
            double endRxValue = stopFreq[0];
            // The ranges are tested in order and the first match wins. Start 137 with stop 174
            // gives VHF. Start 450 with stop 470 also fits the 400 to 470 range and so gives
            // UHF-B1, not UHF-B2. Start 130 fits no range and leaves the empty string.
            if (startRxValue >= 136 && endRxValue <= 174)
            {
                returnStr = "VHF";
            }
            else if (startRxValue >= 350 && endRxValue <= 400)
            {
                returnStr = "350";
            }
            else if (startRxValue >= 400 && endRxValue <= 470)
            {
                returnStr = "UHF-B1";
            }
            else if (startRxValue >= 450 && endRxValue <= 527)
            {
                returnStr = "UHF-B2";
            }

            return returnStr;
        }

        public override void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            throw new NotImplementedException();
        }

        protected override List<UpgradeItem> ConvertDeviceInfo2UpdateItem()
        {
            var updateItems = new List<UpgradeItem>();

            // ---  main update items ---

            // fill codeplugs
            foreach (var codeplug in this.codeplugs)
            {
                codeplug.StructureFile = this.structFile;
                codeplug.SourceVersion = this.currCPVer;
                codeplug.TargetVersion = this.targetCPVersion;
                codeplug.ProductUUID = this.deviceUUID;
                updateItems.Add(codeplug);
            }

            // DTP firmware joins the plan only when either CFS flag is set, and it then takes the
            // current firmware version as its source.
            if (this.IsDTPCFSEnabled || this.IsDTACFSEnalbed)
            {
                this.dtpFw.SourceVersion = this.currFWVer;
                this.dtpFw.ProductUUID = this.deviceUUID;
                updateItems.Add(this.dtpFw);
            }

            // fill firmware
            this.firmware.SourceVersion = this.currFWVer;
            this.firmware.ProductUUID = this.deviceUUID;
            updateItems.Add(this.firmware);

            // fill __PSDT
            this.PSDT.SourceVersion = this.currPSDTVer;
            this.PSDT.ProductUUID = this.deviceUUID;
            updateItems.Add(this.PSDT);

            // fill __Boot
            this.l2Bootloader.SourceVersion = this.currBLVer;
            this.l2Bootloader.ProductUUID = this.deviceUUID;
            updateItems.Add(this.l2Bootloader);

            // fill __XBOOT
            this.l3Bootloader.SourceVersion = this.currL3BootloaderVersion;
            this.l3Bootloader.ProductUUID = this.deviceUUID;
            updateItems.Add(this.l3Bootloader);

            // fill parttiontable
            this.partitionTable.SourceVersion = this.currPSDTVer;
            this.partitionTable.ProductUUID = this.deviceUUID;
            // The partition table carries the PSDT version and is marked for update exactly when
            // the PSDT is, so the two always travel together.
            this.partitionTable.NeedUpdate = this.PSDT.NeedUpdate;
            updateItems.Add(this.partitionTable);

            // --- special brew file ---
            var brewType = new List<UpdateFileType>
            {
                UpdateFileType.Mod_IsIndexFile,
                UpdateFileType.Mod_UT,
                UpdateFileType.Mod_IsFile
            };

            // fill FRUFiles
            for (var i = 0; i < this.FruFiles.Count; i++)
            {
                var uptItem = new UpgradeItem();
                uptItem.UpdateFile = this.FruFiles[i];
                // FRU files get their type by position: the first is Mod_IsIndexFile, the second
                // Mod_UT and the third Mod_IsFile. A fourth file would index past this list and
                // throw.
                uptItem.Type = brewType[i];
                uptItem.SourceVersion = this.currFWVer;
                uptItem.ProductUUID = this.deviceUUID;
                // Compression and NeedUpdate are copied from the firmware item, so FRU files are
                // flagged for update exactly when the firmware is.
                uptItem.Compressed = this.firmware.Compressed;
                uptItem.NeedUpdate = this.firmware.NeedUpdate;
                updateItems.Add(uptItem);
            }

            // fill specScriptFiles
            var specScriptTypes = new List<UpdateFileType> { UpdateFileType.Mod_SchSub, UpdateFileType.Mod_SchMain, UpdateFileType.Mod_SchBoot, UpdateFileType.Mod_SchDisp, UpdateFileType.Mod_SchLP };
            for (var i = 0; i < this.ScriptContents.Count; i++)
            {
                var uptItem = new UpgradeItem();
                uptItem.UpdateFile = this.ScriptContents[i];
                // Scripts map by position to the five Mod_Sch types in the listed order. Each one
                // is always marked for update and uses scriptCompressed rather than the firmware's
                // setting.
                uptItem.Type = specScriptTypes[i];
                uptItem.SourceVersion = this.currFWVer;
                uptItem.Compressed = this.scriptCompressed;
                uptItem.ProductUUID = this.deviceUUID;
                uptItem.NeedUpdate = true;
                updateItems.Add(uptItem);
            }

            return updateItems;
        }

        protected override void AppendImageFile2Pba(byte[] fileData, UpdateFileType type, PbaObject pba, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            // Compression defaults to true unless CodeplugCompressedCache holds an entry for this
            // type.
            var isCompressed = true;
            if (this.CodeplugCompressedCache.ContainsKey(type))
            {
                isCompressed = this.CodeplugCompressedCache[type];
            }

            List<IshData> ishDataList = null;
            // Each call adds one new partition with the type's ID, whatever partitions the PBA
            // already holds.
            ishDataList = this.ishHandler.LoadSQLLite2ISHData(fileData, isCompressed, maxIshTypeItemNumber);
            DataPartition dataPartition = new DataPartition();
            dataPartition.PartitionID = type.ToPartitionID();
            foreach (IshData ishData in ishDataList)
            {
                // Blocks are written little-endian, which matches the handler set in Init.
                var dataBlock = ishData.ToDataBlock(EndianTypeEnum.LittleEndian);
                dataPartition.DataBlocks.Add(dataBlock);
            }

            pba.CodeplugData.DataPartitions.Add(dataPartition);
        }

        protected override void GenerateUpdateDeviceData(PbaObject pba, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
        }

        protected override List<UpgradeItem> ConvertDeviceInfo2PreUpdateItem()
        {
            // This family has no pre-update stage, and it reports that with null rather than an
            // empty list.
            return null;
        }

        protected override void ValidateFamilySpecialUpdateInfo()
        {
            // The checks run in order and the first missing file throws. DTP firmware is required
            // only when a CFS flag is set, then the L3 bootloader is checked, then each script.
            if ((this.IsDTPCFSEnabled || this.IsDTACFSEnalbed) && this.dtpFw.UpdateFile == null)
            {
                throw new CommonException(CommonErrorCode.EXCEPTION_OPERATION_NOT_FOUND_DTP_FIRMWARE);
            }

            if (this.l3Bootloader.UpdateFile == null)
            {
                throw new CommonException(CommonErrorCode.EXCEPTION_OPERATION_NOT_FOUND_XBOOT);
            }

            foreach (var scriptFile in this.ScriptContents)
            {
                // A null or empty entry anywhere in ScriptContents stops the whole run.
                if (string.IsNullOrEmpty(scriptFile))
                {
                    throw new CommonException(CommonErrorCode.EXCEPTION_OPERATION_NOT_FOUND_SCRIPT);
                }
            }
        }
        #endregion
    }
}
