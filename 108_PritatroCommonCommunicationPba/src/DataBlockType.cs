/*
 * Identifies a block type by partition and type number, with value equality on both fields so
 * instances can serve as dictionary keys or set members. GetHashCode XORs the two numbers in line
 * with Equals, so (1, 0x0003) hashes to 1 ^ 3 = 2.
 */
using System;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class DataBlockType
    {
        [XmlAttribute("PartitionID")]
        public byte PartitionID { get; set; }

        [XmlAttribute("TypeID")]
        public ushort TypeID { get; set; }

        public DataBlockType()
        {
            PartitionID = 0x00;
            TypeID = 0x0000;
        }

        public DataBlockType(byte partitionID, ushort typeID)
        {
            PartitionID = partitionID;
            TypeID = typeID;
        }

        public override bool Equals(object obj)
        {
            // The same reference returns true at once; null or any other type fails the is check
            // and returns false.
            if (this == obj)
            {
                return true;
            }

            if (obj is DataBlockType)
            {
                DataBlockType temp = (DataBlockType)obj;
                return (this.PartitionID == temp.PartitionID) && (this.TypeID == temp.TypeID);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.PartitionID.GetHashCode() ^ this.TypeID.GetHashCode();
        }
    }
}
