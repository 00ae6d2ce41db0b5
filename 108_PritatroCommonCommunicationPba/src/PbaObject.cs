using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// Everything read from or written to a radio in one operation (a "PBA"): the codeplug, file
    /// sets, language packs, update images and what a write must validate. SerializeToBytes and
    /// DeserializeFromBytes carry it as XML.
    /// </summary>
    [Serializable]
    [XmlRoot("PBA")]
    public class PbaObject
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PbaObject));

        public PackedRadioData CodeplugData { get; set; } = new PackedRadioData();

        /// <summary>
        /// Only the changed part of the codeplug, for a differential write.
        /// </summary>
        public PackedRadioData DifferetialCodeplugData { get; set; }

        public List<FileSet> FileSetList { get; set; } = new List<FileSet>();

        public LanguagePackData LanguagePackData { get; set; }

        public LanguagePackData TTSLanguagePackData { get; set; }

        public LanguagePackData PreservedLanguagePackInfos { get; set; }

        public UpdateDeviceData UpdateData { get; set; } = new UpdateDeviceData();

        public List<ValidationInfo> ValidationInfos { get; set; } = new List<ValidationInfo>();

        public List<ValidationField> ValidationFields { get; set; } = new List<ValidationField>();

        public List<ValidationSpecialField> ValidationSpecialFields { get; set; } = new List<ValidationSpecialField>();

        /// <summary>
        /// The block type ids the write is about.
        /// </summary>
        public List<ushort> InterestTypes { get; set; } = new List<ushort>();

        /// <summary>
        /// Block types whose blocks the write deletes from the radio where the write data has no
        /// block of that type.
        /// </summary>
        public List<DataBlockType> DeletableTypes { get; set; } = new List<DataBlockType>();

        /// <summary>
        /// Block types whose blocks the write deletes from the radio where the write data has
        /// blocks of that type but not that id.
        /// </summary>
        public List<DataBlockType> IDDeletableTypes { get; set; } = new List<DataBlockType>();

        public TELTERAReadData TelteraReadData { get; set; }

        public CSAReadData CSAReadData { get; set; }

        public bool IsStaged { get; set; }

        public bool IsFactoryResetOp { get; set; }

        public bool IsRetoreJob { get; set; }

        /// <summary>
        /// How many reboots the write takes (firmware, provisioning, factory reset).
        /// </summary>
        public int RebootCount { get; set; }

        /// <summary>
        /// The radio's UUID, set when licences are written.
        /// </summary>
        public string RadioUuid { get; set; }

        /// <summary>
        /// Makes the items the codeplug of this PBA.
        /// </summary>
        public void SetCodeplug(IshItemCollection ishItemCollection)
        {
            CodeplugData = new PackedRadioData();
            CodeplugData.Initialize(ishItemCollection);
        }

        /// <summary>
        /// The files of the first file set of that name; null when there is no such set.
        /// </summary>
        public List<FileItem> GetFileListBySetName(string setName)
        {
            return FileSetList?.FirstOrDefault(s => s.Name == setName)?.FileItemsList;
        }

        /// <summary>
        /// The codeplug as items, in partition and block order; empty when there is none.
        /// </summary>
        public IshItemCollection GetCodeplugInIshItemCollection()
        {
            var items = new IshItemCollection();
            if (CodeplugData == null)
            {
                return items;
            }

            foreach (DataPartition partition in CodeplugData.DataPartitions)
            {
                foreach (DataBlock block in partition.DataBlocks)
                {
                    var header = new IshHeader(partition.PartitionID, block.BlockType, block.BlockID);
                    items[header] = new IshItem(block.PacketValue ?? new byte[block.LegthInBits / 8]);
                }
            }

            return items;
        }

        public byte[] SerializeToBytes()
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads a PBA that SerializeToBytes wrote; isCompressed when the bytes are that XML in
        /// GZip form.
        /// </summary>
        public static PbaObject DeserializeFromBytes(byte[] data, bool isCompressed = false)
        {
            using (Stream stream = isCompressed
                ? new GZipStream(new MemoryStream(data), CompressionMode.Decompress)
                : new MemoryStream(data))
            {
                return (PbaObject)Serializer.Deserialize(stream);
            }
        }
    }
}
