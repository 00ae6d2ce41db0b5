/*
 * Holds one block of packed data with its type, ID, size in bits and byte payload, mapped to the
 * XML attributes Type, ID and Size. Each Initialize overload fills the block from a different
 * source: an ISH header and item pair, an FDI ID and bytes pair, or a whole image. Each overload
 * copies the source bytes into a new array. UpdateWithNewData later replaces the size, offset and
 * payload but keeps the type and ID that identify the block.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class DataBlock
    {
        [XmlAttribute("Type")]
        public ushort BlockType { get; set; }

        [XmlAttribute("ID")]
        public ushort BlockID { get; set; }

        [XmlAttribute("Size")]
        public int LegthInBits { get; set; }

        public byte[] PacketValue { get; set; }

        public int Offset { get; set; }

        public DataBlock()
        {
            LegthInBits = 0;
            PacketValue = null;
            Offset = 0;
        }

        public void Initialize(KeyValuePair<IshHeader, IshItem> block)
        {
            BlockID = block.Key.IshID;
            BlockType = block.Key.IshType;
            // The size comes from the item's byte count, so ItemSize 4 gives 32 bits; a zero size
            // leaves no payload at all, even if Data holds bytes.
            LegthInBits = block.Value.ItemSize * 8;
            if (LegthInBits != 0)
            {
                PacketValue = new byte[block.Value.Data.Length];
                Array.Copy(block.Value.Data, PacketValue, block.Value.Data.Length);
            }
            else
            {
                PacketValue = null;
            }
        }

        public void Initialize(KeyValuePair<ushort, byte[]> fdiBlock)
        {
            BlockID = fdiBlock.Key;
            // FDI blocks carry no type, so 0 is used and only the ID tells them apart.
            BlockType = 0;
            LegthInBits = fdiBlock.Value.Length * 8;
            PacketValue = new byte[fdiBlock.Value.Length];
            Array.Copy(fdiBlock.Value, PacketValue, fdiBlock.Value.Length);
        }

        public void Initialize(byte[] cpImage)
        {
            BlockID = 0;
            BlockType = 0;
            LegthInBits = cpImage.Length * 8;
            PacketValue = new byte[cpImage.Length];
            Array.Copy(cpImage, PacketValue, cpImage.Length);
        }

        public void UpdateWithNewData(DataBlock newDataBlock)
        {
            // The payload array is taken by reference, not copied, so this block and newDataBlock
            // share it afterwards.
            LegthInBits = newDataBlock.LegthInBits;
            Offset = newDataBlock.Offset;
            PacketValue = newDataBlock.PacketValue;
        }
    }
}
