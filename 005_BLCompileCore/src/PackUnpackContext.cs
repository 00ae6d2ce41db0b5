/*
 * Holds the state shared by one pack or unpack run: per-partition IO providers, target byte order,
 * checksum validation, product family, the codeplug and a CRC-16 generator.
 */
using System.Collections.Generic;

using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Core
{
    /// <summary>
    /// 用于描述打包解包过程的上下文环境
    /// </summary>
    internal class PackUnpackContext
    {
        #region fields

        internal Crc16Generator crcGenerator;

        #endregion

        #region properites

        /// <summary>
        /// 各分区的IO操作器
        /// </summary>
        internal Dictionary<PartitionType, IIOProvider> ioProviders;

        /// <summary>
        /// 目标设备采用大端字节序？
        /// </summary>
        internal bool isBigEndian;

        /// <summary>
        /// 是否验证打包过程的校验值？
        /// </summary>
        internal bool validateChecksum;

        /// <summary>
        /// 产品系列
        /// </summary>
        internal ProductFamily productFamily;

        internal Codeplug codeplug;

        #endregion

        #region methods

        internal PartitionIOProvider GetPartitionReaderWriterPair(IshType ishType)
        {
            // Looks up the provider by the partition type of the item type's partition. An
            // unregistered partition type throws KeyNotFoundException, and a registered provider
            // that is not a PartitionIOProvider yields null.
            return ioProviders[ishType.Partition.PartitionType] as PartitionIOProvider;
        }

        #endregion
    }
}
