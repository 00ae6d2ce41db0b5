using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IshUpgradeUtility;
using Pritatro.Common.Communication.Pba;
using static Pritatro.Common.Communication.Pba.RadioImage;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Turns the ISH items of a codeplug partition into the image format a family flashes, and
    /// back. Init must be called before images are read or written.
    /// </summary>
    internal abstract class UpgradeDataProcessor : IDisposable
    {
        protected readonly IshHandler ishHandler;

        protected UpgradeDataProcessor(EndianType endianType)
        {
            ishHandler = new IshHandler(endianType);
        }

        /// <summary>ISH version of the target codeplug.</summary>
        protected int IshVersion { get; private set; }

        /// <summary>Target PSDT file, which lays out the partitions of S-record images.</summary>
        protected string PsdtFilePath { get; private set; }

        public void Init(int ishVersion, string psdtFilePath)
        {
            IshVersion = ishVersion;
            PsdtFilePath = psdtFilePath;
        }

        protected abstract void WriteIshListToImage(RadioImage image, List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber);

        public abstract List<IshUpgradeUtility.IshData> ReadIshListFromImage(RadioImage image, bool compressed, Dictionary<ushort, uint> maxIshTypeItemNumber);

        /// <summary>
        /// A new update image of the given type holding the items.
        /// </summary>
        public RadioImage CreateImage(UpdateFileType fileType, List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            var image = new PcrMemoryImage { FileType = fileType };
            WriteIshListToImage(image, ishDataList, maxIshTypeItemNumber);
            return image;
        }

        /// <summary>
        /// The codeplug block as an ISH item, in this format's byte order.
        /// </summary>
        public IshUpgradeUtility.IshData ToIshData(DataBlock dataBlock)
        {
            return ishHandler.ToIshData(dataBlock);
        }

        /// <summary>
        /// Writes the blocks of the given codeplug partitions into the update images of the PBA,
        /// through this format's reader and writer.
        /// </summary>
        public virtual void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            var maxIshTypeItemNumber = new Dictionary<ushort, uint>();
            ishHandler.SyncBlocksIntoImages(pba, partitionsToSync,
                image => ReadIshListFromImage(image, false, maxIshTypeItemNumber),
                (image, list) => WriteIshListToImage(image, list, maxIshTypeItemNumber));
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Images in S-record format, read and written by the ISH engine of 078 (native IshController.dll)
    /// with the target PSDT.
    /// </summary>
    internal class SrecDataProcessor : UpgradeDataProcessor
    {
        public SrecDataProcessor(EndianType endianType) : base(endianType) { }

        protected override void WriteIshListToImage(RadioImage image, List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            string srecFile = Path.GetTempFileName();
            try
            {
                using (var ishHelper = new IshHelper())
                {
                    ishHelper.Write2Srec(ishDataList, GetPartitionName(image.FileType), srecFile, PsdtFilePath, IshVersion);
                }
                image.fileData = File.ReadAllBytes(srecFile);
            }
            finally
            {
                File.Delete(srecFile);
            }
        }

        public override List<IshUpgradeUtility.IshData> ReadIshListFromImage(RadioImage image, bool compressed, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            string srecFile = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(srecFile, compressed ? IshHandler.Decompress(image.fileData) : image.fileData);
                using (var ishHelper = new IshHelper())
                {
                    var ishDataList = ishHelper.LoadSrec2IshData(GetPartitionName(image.FileType), srecFile, PsdtFilePath, IshVersion);
                    IshHandler.CountItems(ishDataList, maxIshTypeItemNumber);
                    return ishDataList;
                }
            }
            finally
            {
                File.Delete(srecFile);
            }
        }

        /// <summary>
        /// The package's partition name of the image type; a type no mapping names goes by its own name.
        /// </summary>
        private static string GetPartitionName(UpdateFileType fileType)
        {
            var partition = new GeneralPartitionMap().GetPartitionFileTypeMapping().FirstOrDefault(p => p.Value == fileType);
            return partition.Key ?? fileType.ToString();
        }
    }
}
