/*
 * Declares the contracts of the codeplug handlers: shared settings, block headers and tailers, the
 * reader's steps through a codeplug, and the ISH item writer, which ISHV2BlockHandler and
 * ISHV3BlockHandler implement for the 2.0 and 3.0 standards.
 */
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.CPHandler
{
    /// <summary>
    /// Settings every codeplug reader, writer and block handler shares.
    /// </summary>
    internal interface ICPHandler
    {
        PackUnpackContext Context { get; set; }

        LogHelper logHelper { get; set; }

        CPLayout_Standard Standard { get; }

        bool IsBigEndian { get; set; }

        /// <summary>
        /// When true, ISHV2BlockHandler counts two CRC bytes in each item's length and writes a
        /// CRC-16 of the data after it; when false, it does neither.
        /// </summary>
        bool ValidateChecksum { get; set; }
    }

    internal interface IBlockHandler
    {
        void ReadBlockHeader();

        void WriteBlockHeader();

        void ReadBlockTailer();

        void WriteBlockTailer();
    }

    internal interface ICPReader
    {
        void ReadCPHeader();

        void ReadBlockHeader();

        void BeginReadBlockBody();

        void ReadBlockBodyField();

        void EndReadBlockBody();

        void ReadBlockTailer();

        void ReadCPTailer();
    }

    /// <summary>
    /// Writes ISH items of one layout standard: opens an item, writes the standard fields of list
    /// headers and listlets, and closes the item with its length and CRC.
    /// </summary>
    internal interface IISHItemHandler
    {
        long BeginItemPack(IshItemContext itCtx, LogHelper logHelper, int itemIndex);

        long BeginListletItemPack(IshItemContext itCtx, LogHelper logHelper, int itemIndex, int itemDataSize);

        int CalculateISHItemNameByEntryIndex(ListLayout listLayout, int index);

        int CalculateListletsRequired(ListLayout listLayout, int TotalListLetNum);

        int CalculateCompositeItemDataSize(IshItemContext itCtx, CompositeLayout layout);

        int CalculateListItemDataSize(ItemStructureType structureType, ListLayout layout, int listEntries);

        /// <summary>
        /// ISHV2BlockHandler returns zero because 2.0 list headers hold no entries; the 3.0 handler
        /// computes the count from the layout.
        /// </summary>
        int CalculateListHeaderRecordsCount(ListLayout listLayout, int count);

        long PackExtListHeader(IshItemContext itCtx, LogHelper logHelper, int listCount, IshItemName firstListletName);

        long PackExtListListletHeader(IshItemContext itCtx, LogHelper logHelper, IshItemName nextListletName);

        void EndItemPack(IshItemContext itCtx, LogHelper logHelper, Crc16Generator crcGenerator);

        /// <summary>
        /// The 2.0 and 3.0 handlers write entryCount back into the open listlet or the 3.0 header's
        /// count field, then fill in the item length and CRC.
        /// </summary>
        void CloseListItem(IshItemContext itCtx, LogHelper logHelper, long entryCount, Crc16Generator crcGenerator);
    }
}
