using System.Collections.Generic;
using System.Linq;
using Force.DeepCloner;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Builds the codeplug update images of an upgrade from the package's partitions (which are in
    /// the family's image format) and the radio's codeplug.
    /// </summary>
    internal class CodeplugDataUpgrader
    {
        private readonly PbaObject sourcePba;
        private readonly UpgradeDataProcessor processor;
        private readonly UpgradeCodeplugInfo codeplugInfo;

        public CodeplugDataUpgrader(ProductFamily family, PbaObject sourcePba, UpgradeDataProcessor processor, UpgradeCodeplugInfo codeplugInfo)
        {
            this.sourcePba = sourcePba;
            this.processor = processor;
            this.codeplugInfo = codeplugInfo;
        }

        /// <summary>
        /// Upgrade of a radio: its settings are preserved into the new partitions.
        /// </summary>
        public PbaObject Ugrade()
        {
            return Upgrade(sourcePba);
        }

        /// <summary>
        /// Upgrade of a radio in boot mode: nothing can be read from it, so the package's partitions
        /// go in as they are.
        /// </summary>
        public PbaObject BootUpgrade()
        {
            return Upgrade(null);
        }

        /// <summary>
        /// Each partition to update becomes an update image. Where it is preserved, an item the radio
        /// has (same type and id) with the same length, that is the same layout, keeps the radio's
        /// data; items whose layout changed take the package's (moving fields between layouts is the
        /// ISH engine's and not done here). A reset partition the package does not carry becomes an
        /// empty image of its type. When no codeplug image is made, the radio's codeplug is kept.
        /// </summary>
        private PbaObject Upgrade(PbaObject source)
        {
            var result = new PbaObject();
            var radioItems = new Dictionary<uint, IshUpgradeUtility.IshData>();
            if (source != null)
            {
                foreach (var ishData in source.CodeplugData.DataPartitions.SelectMany(p => p.DataBlocks).Select(processor.ToIshData))
                {
                    radioItems[IshHandler.Key(ishData)] = ishData;
                }
            }

            foreach (var item in codeplugInfo.Partitions.Values.Where(i => i.NeedUpdate && i.HasData))
            {
                var maxIshTypeItemNumber = new Dictionary<ushort, uint>();
                var image = new RadioImage { FileType = item.Type, fileData = item.UpdateData };
                var ishDataList = processor.ReadIshListFromImage(image, item.Compressed, maxIshTypeItemNumber);
                if (item.PreserveFlag == UpgradeItem.PreserveType.Preserve)
                {
                    for (int i = 0; i < ishDataList.Count; i++)
                    {
                        if (radioItems.TryGetValue(IshHandler.Key(ishDataList[i]), out IshUpgradeUtility.IshData radioItem)
                            && radioItem.IshDataBytes.Length == ishDataList[i].IshDataBytes.Length)
                        {
                            ishDataList[i] = radioItem;
                        }
                    }
                }
                result.UpdateData.MemoryImages.Add(processor.CreateImage(item.Type, ishDataList, maxIshTypeItemNumber));
            }

            if (source != null && result.UpdateData.MemoryImages.Count == 0)
            {
                result.CodeplugData = source.CodeplugData.DeepClone();
                result.FileSetList = source.FileSetList.DeepClone();
            }

            foreach (var resetPartition in codeplugInfo.ResetPartitions.Where(p => !codeplugInfo.Partitions.ContainsKey(p)))
            {
                result.UpdateData.MemoryImages.Add(new PcrMemoryImage { FileType = resetPartition });
            }

            result.CodeplugData.CPVersion = codeplugInfo.TargetCodeplugVersion?.Replace(".", string.Empty);
            return result;
        }
    }

    /// <summary>
    /// Adds the firmware images of an upgrade to the update PBA.
    /// </summary>
    internal class FirmwareUpgrader
    {
        private readonly UpgradeFirmwareInfo firmwareInfo;
        private readonly UpgradePackageProcessor packageProcessor;

        public FirmwareUpgrader(ProductFamily family, UpgradeFirmwareInfo firmwareInfo, UpgradeDataProcessor processor, UpgradePackageProcessor packageProcessor)
        {
            this.firmwareInfo = firmwareInfo;
            this.packageProcessor = packageProcessor;
        }

        /// <summary>
        /// One image per firmware item of the family that needs flashing and has a file, in the
        /// family's order; its path is the item's file id in the package.
        /// </summary>
        public void FillFirmwareImages(PbaObject pba)
        {
            foreach (var item in packageProcessor.GetFirmwareUpgradeItems(firmwareInfo).Where(i => i.NeedUpdate && i.HasFile))
            {
                pba.UpdateData.MemoryImages.Add(new PcrMemoryImage { FileType = item.Type, FilePath = item.UpdateFile });
            }
        }
    }
}
