/*
 * Groups DataBlocks under a partition ID and name, serialized as Block elements inside the
 * partition. The Initialize overloads append blocks built from ISH items, FDI pairs or a whole
 * image, and they do not clear blocks already present. UpdateWithSubPartition merges another
 * partition into this one, matching blocks by type and ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class DataPartition
    {
        [XmlAttribute("ID")]
        public byte PartitionID { get; set; }

        [XmlAttribute("Name")]
        public string PartitionName { get; set; }

        [XmlElement("Block")]
        public List<DataBlock> DataBlocks { get; set; }

        public DataPartition()
        {
            PartitionID = 0x00;
            PartitionName = string.Empty;
            DataBlocks = new List<DataBlock>();
        }

        public void Initialize(IshItemCollection ishitemCollection)
        {
            foreach (KeyValuePair<IshHeader, IshItem> item in ishitemCollection)
            {
                DataBlock dataBlock = new DataBlock();
                dataBlock.Initialize(item);
                DataBlocks.Add(dataBlock);
                // The ID is taken from each item in turn, so the last item decides it;
                // PackedRadioData.Initialize passes items of one partition only. An empty
                // collection leaves ID 0 and an empty name.
                PartitionID = item.Key.PartitionNumber;
                PartitionName = "NoDefined";
            }
        }

        public void Initialize(List<KeyValuePair<ushort, byte[]>> fdiBlockList)
        {
            foreach (KeyValuePair<ushort, byte[]> fdiBlock in fdiBlockList)
            {
                DataBlock dataBlock = new DataBlock();
                dataBlock.Initialize(fdiBlock);
                DataBlocks.Add(dataBlock);
            }

            // FDI and image data have no partition number, so partition 0 is used.
            PartitionID = 0x00;
            PartitionName = "NoDefined";
        }

        public void Initialize(byte[] cpImage)
        {
            DataBlock dataBlock = new DataBlock();
            dataBlock.Initialize(cpImage);
            DataBlocks.Add(dataBlock);

            PartitionID = 0x00;
            PartitionName = "NoDefined";
        }

        public void UpdateWithSubPartition(DataPartition newSubPartition)
        {
            foreach (DataBlock sourceBlock in newSubPartition.DataBlocks)
            {
                // A block is matched by both type and ID; Single throws if two existing blocks
                // share that pair, so each pair may appear at most once. Unmatched blocks are
                // added as the same instances, shared with newSubPartition.
                IEnumerable<DataBlock> subBlockEnumerated =
                    DataBlocks.Where(x => (x.BlockType == sourceBlock.BlockType) && (x.BlockID == sourceBlock.BlockID));
                if (subBlockEnumerated.Any())
                {
                    subBlockEnumerated.Single().UpdateWithNewData(sourceBlock);
                }
                else
                {
                    DataBlocks.Add(sourceBlock);
                }
            }
        }
    }

}
