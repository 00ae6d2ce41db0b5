using System;
using Pritatro.Common.Communication.Pba;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// IshData, to manage IshData block
    /// </summary>
    class IshData
    {
        /// <summary>
        /// constructor method
        /// </summary>
        /// <param name="ishType"></param>
        /// <param name="ishID"></param>
        /// <param name="ishData"></param>
        public IshData(UInt16 ishType, UInt16 ishID, byte[] ishData)
        {
            this.ishType = ishType;
            this.ishID = ishID;
            this.ishData = ishData;
        }

        /// <summary>
        /// constructor method
        /// </summary>
        private IshData()
        {
        }

        /// <summary>
        /// set/get  ishType
        /// </summary>
        public UInt16 ishType
        {
            private set;
            get;
        }

        /// <summary>
        /// set/get ishID
        /// </summary>
        public UInt16 ishID
        {
            private set;
            get;
        }

        /// <summary>
        /// set/get ishData
        /// </summary>
        public byte[] ishData
        {
            private set;
            get;
        }

        /// <summary>
        /// FromDataBlock
        /// </summary>
        /// <param name="dataBlock"></param>
        /// <param name="endianType"></param>
        /// <returns></returns>
        public static IshData FromDataBlock(DataBlock dataBlock, EndianTypeEnum endianType = EndianTypeEnum.LittleEndian)
        {
            // Uses the private constructor because the values are set only after any byte swap.
            IshData ishData = new IshData();
            UInt16 ishtype = dataBlock.BlockType;
            UInt16 ishid = dataBlock.BlockID;

            // Only a little-endian request swaps the bytes; any other value keeps BlockType and
            // BlockID as they are.
            if (endianType == EndianTypeEnum.LittleEndian)
            {
                // Swaps the two bytes of the type, e.g. 0x1234 becomes 0x3412; the masks keep the
                // result within 16 bits.
                ishtype = (UInt16)(((dataBlock.BlockType >> 8) & 0x00FF) | ((dataBlock.BlockType << 8) & 0xFF00));
                ishid = (UInt16)(((dataBlock.BlockID >> 8) & 0x00FF) | ((dataBlock.BlockID << 8) & 0xFF00));
            }

            ishData.ishType = ishtype;
            ishData.ishID = ishid;
            // Copies the payload into a new array so that later changes to the data block do not
            // reach this object. A null PacketValue throws here.
            ishData.ishData = new byte[dataBlock.PacketValue.Length];
            Array.Copy(dataBlock.PacketValue, ishData.ishData, dataBlock.PacketValue.Length);
            return ishData;
        }
    }
}
