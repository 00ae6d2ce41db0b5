using System;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// A named byte range of one codeplug block (partition, block type, block id), e.g. a range
    /// whose bytes go into a hash the radio checks.
    /// </summary>
    [Serializable]
    public class DataBlockItem
    {
        /// <summary>
        /// For XmlSerializer (FeaturesExchangeData.SerializeToXml).
        /// </summary>
        public DataBlockItem()
        {
        }

        public DataBlockItem(string name, byte partitionID, ushort blockType, ushort blockID, int offset, int length)
        {
            Name = name;
            PartitionID = partitionID;
            BlockType = blockType;
            BlockID = blockID;
            Offset = offset;
            Length = length;
        }

        public string Name { get; set; }

        public byte PartitionID { get; set; }

        public ushort BlockType { get; set; }

        public ushort BlockID { get; set; }

        /// <summary>
        /// First byte of the range in the block.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Number of bytes of the range.
        /// </summary>
        public int Length { get; set; }
    }
}
