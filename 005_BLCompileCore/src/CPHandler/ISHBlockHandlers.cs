using System;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Exceptions;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Ish.Loggers;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.CPHandler
{
    /// <summary>
    /// Writes ISH items as the 2.0 standard lays them out, the reverse of IshItemV2Factory.
    /// An item is a big-endian header (type, id, length of the data plus CRC), the item data, and
    /// with checksums on a CRC-16 of the data in the codeplug's byte order. The length and the
    /// list counts are written when the item is closed. A 2.0 list header holds no entries:
    /// [list count][entry size][list capacity][listlet capacity][first listlet type, id] and its
    /// data area; a listlet is [next listlet type, id][entry count] and its entries.
    /// </summary>
    internal class ISHV2BlockHandler : ISHBlockHandlerBase
    {
        protected const int ItemHeaderSize = 6;

        internal ISHV2BlockHandler(PackUnpackContext context)
            : base(context)
        {
            this._standard = CPLayout_Standard.CPLStandardV2;
        }

        /// <summary>
        /// Size of the standard fields of a list header.
        /// </summary>
        protected virtual int ListHeaderFieldsSize
        {
            get { return 12; }
        }

        protected int CrcLength
        {
            get { return this.ValidateChecksum ? 2 : 0; }
        }

        /// <summary>
        /// Whether items of the partition start with the structure indicator byte.
        /// </summary>
        protected virtual bool HasIndicator(Partition partition)
        {
            return false;
        }

        protected override long BeginItemPack_Internal(IshItemContext itCtx, LogHelper logHelper, string itemName,
            int type, int id, int itemDataSize, ItemStructureType structureType)
        {
            var provider = itCtx.ioProvider;
            var stream = provider.Writer.BaseStream;

            // Items follow one another; the previous one ended with its CRC.
            stream.Position = stream.Length;
            itCtx.ishItemBeginPosition = stream.Position;

            logHelper.LogStartItem(provider.Logger, itemName, stream.Position, ItemHeaderSize + itemDataSize + this.CrcLength);
            logHelper.LogStartHeader(provider.Logger, stream.Position, ItemHeaderSize);
            IshItemHelper.PackIshItemName(provider, logHelper, type, id, itemName);
            // the data length is written again when the item is closed.
            logHelper.LogIntegerField(provider.Logger, "Length", stream.Position, (ushort)(itemDataSize + this.CrcLength));
            WriteBigEndian(provider, (ushort)(itemDataSize + this.CrcLength));
            logHelper.LogEndHeader(provider.Logger);

            logHelper.LogStartItemData(provider.Logger, stream.Position, itemDataSize);
            var typeOfItem = structureType == ItemStructureType.ListListlet
                ? (itCtx.blkLayout as ListLayout).ListletType
                : itCtx.ishType;
            if (this.HasIndicator(typeOfItem.Partition))
            {
                logHelper.LogIntegerField(provider.Logger, "Structure Indicator", stream.Position, (byte)structureType);
                provider.Writer.Write((byte)structureType);
            }

            logHelper.LogStartStructure(provider.Logger, itemName, stream.Position, itemDataSize,
                logHelper.GetItemStructureIndicatorName(structureType));
            return stream.Position;
        }

        public override int CalculateCompositeItemDataSize(IshItemContext itCtx, CompositeLayout layout)
        {
            return (this.HasIndicator(itCtx.partition) ? 1 : 0) + layout.DataAreaLayout.Size;
        }

        public override int CalculateListItemDataSize(ItemStructureType structureType, ListLayout layout, int listEntries)
        {
            if (structureType == ItemStructureType.ListHeader)
            {
                return (this.HasIndicator(layout.HeaderType.Partition) ? 1 : 0) + this.ListHeaderFieldsSize
                    + layout.HeaderDataAreaSize + (listEntries * layout.ListEntrySize);
            }

            return (this.HasIndicator(layout.ListletType.Partition) ? 1 : 0) + 6 + (listEntries * layout.ListEntrySize);
        }

        /// <summary>
        /// 2.0 list headers hold no entries.
        /// </summary>
        public override int CalculateListHeaderRecordsCount(ListLayout listLayout, int count)
        {
            return 0;
        }

        public override long PackExtListHeader(IshItemContext itCtx, LogHelper logHelper, int listCount,
            IshItemName firstListletName)
        {
            var provider = itCtx.ioProvider;
            var listLayout = itCtx.blkLayout as ListLayout;

            logHelper.LogStartHeader(provider.Logger, provider.Writer.BaseStream.Position, this.ListHeaderFieldsSize);
            this.PackListHeaderFields(itCtx, logHelper, listLayout, listCount, firstListletName);
            logHelper.LogEndHeader(provider.Logger);

            itCtx.hdaOffset = provider.Writer.BaseStream.Position;
            logHelper.LogStartListHeaderDataArea(provider.Logger, itCtx.hdaOffset);
            return itCtx.hdaOffset;
        }

        protected virtual void PackListHeaderFields(IshItemContext itCtx, LogHelper logHelper, ListLayout listLayout,
            int listCount, IshItemName firstListletName)
        {
            PackWord(itCtx, logHelper, "List Count", listCount);
            PackWord(itCtx, logHelper, "List Entry Size", listLayout.ListEntrySize);
            PackWord(itCtx, logHelper, "List Capacity", listLayout.ListCapacity);
            PackWord(itCtx, logHelper, "Listlet Capacity", listLayout.ListletCapacity);
            IshItemHelper.PackIshItemName(itCtx.ioProvider, logHelper, firstListletName, "First Listlet");
        }

        public override long PackExtListListletHeader(IshItemContext itCtx, LogHelper logHelper,
            IshItemName nextListletName)
        {
            var provider = itCtx.ioProvider;
            logHelper.LogStartHeader(provider.Logger, provider.Writer.BaseStream.Position, 6);
            this.PackListletFields(itCtx, logHelper, nextListletName);
            logHelper.LogEndHeader(provider.Logger);
            return provider.Writer.BaseStream.Position;
        }

        protected virtual void PackListletFields(IshItemContext itCtx, LogHelper logHelper, IshItemName nextListletName)
        {
            IshItemHelper.PackIshItemName(itCtx.ioProvider, logHelper, nextListletName, "Next Listlet");
            PackWord(itCtx, logHelper, "Entry Count", itCtx.listletRecordsCount);
        }

        /// <summary>
        /// Where the entry count of the open listlet is, relative to its entries.
        /// </summary>
        protected virtual int ListletCountOffset
        {
            get { return -2; }
        }

        /// <summary>
        /// Where the count of header entries is, relative to the header's standard fields; -1 when
        /// the header has none.
        /// </summary>
        protected virtual int HeaderCountOffset
        {
            get { return -1; }
        }

        public override void EndItemPack(IshItemContext itCtx, LogHelper logHelper, Crc16Generator crcGenerator)
        {
            this.CloseItem(itCtx, logHelper, crcGenerator);
        }

        public override void CloseListItem(IshItemContext itCtx, LogHelper logHelper, long entryCount,
            Crc16Generator crcGenerator)
        {
            var stream = itCtx.ioProvider.Writer.BaseStream;
            long end = stream.Position;
            if (itCtx.IsWritingListLet)
            {
                stream.Position = itCtx.ledaOffset + this.ListletCountOffset;
                itCtx.ioProvider.Writer.Write((ushort)entryCount);
            }
            else if (this.HeaderCountOffset >= 0)
            {
                stream.Position = itCtx.elhStandardFieldsOffset + this.HeaderCountOffset;
                itCtx.ioProvider.Writer.Write((ushort)entryCount);
            }

            stream.Position = end;
            this.CloseItem(itCtx, logHelper, crcGenerator);
        }

        /// <summary>
        /// Writes the item's data length into its header and the CRC after its data.
        /// </summary>
        private void CloseItem(IshItemContext itCtx, LogHelper logHelper, Crc16Generator crcGenerator)
        {
            var provider = itCtx.ioProvider;
            var stream = provider.Writer.BaseStream;
            var logger = provider.Logger;

            while (logger.WriteState == WriteState.ListEntry || logger.WriteState == WriteState.Area)
            {
                if (logger.WriteState == WriteState.ListEntry)
                {
                    logHelper.LogEndListEntry(logger);
                }
                else
                {
                    logHelper.LogEndListEntriesDataArea(logger);
                }
            }

            logHelper.LogEndStructure(logger);
            logHelper.LogEndItemData(logger);

            long end = stream.Position;
            long dataStart = itCtx.ishItemBeginPosition + ItemHeaderSize;
            int dataLength = (int)(end - dataStart);
            if (dataLength + this.CrcLength > ushort.MaxValue)
            {
                throw new PackUnpackException(FormattableString.Invariant(
                    $"ISH item at {itCtx.ishItemBeginPosition} is {dataLength} bytes long, more than an item can hold"));
            }

            stream.Position = itCtx.ishItemBeginPosition + 4;
            WriteBigEndian(provider, (ushort)(dataLength + this.CrcLength));
            stream.Position = end;

            if (this.ValidateChecksum)
            {
                int origin;
                stream.InternalGetOriginAndLength(out origin, out _);
                short crc = crcGenerator.Compute(stream.InternalGetBuffer(), origin + (int)dataStart, dataLength);
                logHelper.LogStartHeader(logger, stream.Position, this.CrcLength);
                logHelper.LogIntegerField(logger, "CRC", stream.Position, crc);
                logHelper.LogEndHeader(logger);
                provider.Writer.Write(crc);
            }

            logHelper.LogEndItem(logger);
        }

        protected static void PackWord(IshItemContext itCtx, LogHelper logHelper, string name, int value)
        {
            var provider = itCtx.ioProvider;
            logHelper.LogIntegerField(provider.Logger, name, provider.Writer.BaseStream.Position, (ushort)value);
            provider.Writer.Write((ushort)value);
        }

        /// <summary>
        /// Item headers are big-endian whatever the codeplug's byte order.
        /// </summary>
        private static void WriteBigEndian(PartitionIOProvider provider, ushort value)
        {
            provider.Writer.Write((byte)(value >> 8));
            provider.Writer.Write((byte)value);
        }
    }

    /// <summary>
    /// Writes ISH items as the 3.0 standard lays them out, the reverse of IshItemV3Factory: the
    /// item data starts with the structure indicator where the partition has one, a list header
    /// is [entry size][list capacity][list count][listlet capacity][header capacity]
    /// [header entry count][first listlet type, id][header data area size] followed by its data
    /// area and the entries it holds, and a listlet is [entry count][next listlet type, id] and its
    /// entries.
    /// </summary>
    internal class ISHV3BlockHandler : ISHV2BlockHandler
    {
        internal ISHV3BlockHandler(PackUnpackContext context)
            : base(context)
        {
            this._standard = CPLayout_Standard.CPLStandardV3;
        }

        protected override int ListHeaderFieldsSize
        {
            get { return 18; }
        }

        protected override bool HasIndicator(Partition partition)
        {
            return partition.ContainIshIndicator;
        }

        public override int CalculateListHeaderRecordsCount(ListLayout listLayout, int count)
        {
            return IshItemHelper.CalculateHeaderRecordsCount(listLayout, count);
        }

        protected override void PackListHeaderFields(IshItemContext itCtx, LogHelper logHelper, ListLayout listLayout,
            int listCount, IshItemName firstListletName)
        {
            PackWord(itCtx, logHelper, "List Entry Size", listLayout.ListEntrySize);
            PackWord(itCtx, logHelper, "List Capacity", listLayout.ListCapacity);
            PackWord(itCtx, logHelper, "List Count", listCount);
            PackWord(itCtx, logHelper, "Listlet Capacity", listLayout.ListletCapacity);
            PackWord(itCtx, logHelper, "Header Capacity", listLayout.HeaderCapacity);
            PackWord(itCtx, logHelper, "Header Entry Count", itCtx.headerRecordsCount);
            IshItemHelper.PackIshItemName(itCtx.ioProvider, logHelper, firstListletName, "First Listlet");
            PackWord(itCtx, logHelper, "Header Data Area Size", listLayout.HeaderDataAreaSize);
        }

        protected override void PackListletFields(IshItemContext itCtx, LogHelper logHelper, IshItemName nextListletName)
        {
            PackWord(itCtx, logHelper, "Entry Count", itCtx.listletRecordsCount);
            IshItemHelper.PackIshItemName(itCtx.ioProvider, logHelper, nextListletName, "Next Listlet");
        }

        protected override int ListletCountOffset
        {
            get { return -6; }
        }

        protected override int HeaderCountOffset
        {
            get { return 10; }
        }
    }
}
