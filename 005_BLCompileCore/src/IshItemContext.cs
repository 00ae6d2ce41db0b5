using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Interface.DataContract;

namespace BL.Compile.Core
{
    /// <summary>
    /// 描述当前打包的ish item的上下文信息
    /// </summary>
    internal class IshItemContext : ItemContext 
    {
        /// <summary>
        /// Per-item packing state. The partition and layout are resolved from the ish type in the
        /// constructor.
        /// </summary>
        internal IshType ishType;
        internal Partition partition;
        internal long ishItemBeginPosition;
        internal PartitionIOProvider ioProvider;
        internal StructureLayout blkLayout;
        internal bool IsCompositeBlock = true;


        #region list type

        #region header
 
        // data area header offset of header record.
        internal long dataAreaOffset;
 
        
        // header area header offset
        internal long hdaOffset;//ListHeader record header offset

        // count of records in header area
        internal int headerRecordsCount;

        #endregion


        #region listlet python:listletAreaOffset
        // listLET area header offset
        internal long ledaOffset;

        // start offset of fields in current listlet.
        internal long elhStandardFieldsOffset;

        // offset of memory buffer to hold entry.
        internal long entryOffsetCursor;

        // rest count of items that can hold by listlets.
        internal int listletsRequired;

        // count of records in current listlet.
        internal int listletRecordsCount;

        // record count of current listlet in elh.
        internal int remainingEntryCount;

        #endregion


        //目前的设计打包同类型的只会有一个实例，所以该值保存全局数量
        internal int totalEntryCount;

        /// <summary>
        /// 一个ish item的dynamicdata区域的数据
        /// </summary>
        internal int itemDataSize;

        internal bool IsWritingListLet;

        #endregion

        /// <summary>
        /// Looks up the partition and layout once, so the packing steps that follow reuse them.
        /// </summary>
        internal IshItemContext(IshType ishType)
        {
            this.ishType = ishType;
            this.partition = IshItemHelper.GetIshTypePartition(ishType);
            this.blkLayout = Utility.Utilities.GetIshTypeLayout(ishType);
        }
    }
}
