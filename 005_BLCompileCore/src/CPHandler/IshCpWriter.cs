/*
 * Writes code plug records as ISH items, handing item-level sizing and packing to a V2 or V3 block
 * handler chosen from the code plug's layout standard. A composite record becomes one item: the
 * block header sizes and begins it, its fields pack at the data-area offset, and the tailer pads
 * and ends it. A list record becomes a header item holding headerRecordsCount entries, followed by
 * a chain of listlet items that each hold up to ListletCapacity entries and name the next one. All
 * offsets, counts and the current reader/writer pair live in the shared IshItemContext, so list
 * writing relies on this order: block header, header fields, EndWriteBlockBody, then
 * BeginWriteListEntry, the entry's fields and EndWriteListEntry for each entry, and finally the
 * block tailer.
 */
using System;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.CPHandler
{
    internal class IshCpWriter : CPHandlerBase, ICPWriter
    {
        /// <summary>
        /// The version-specific handler picked in the constructor; all item-level packing goes
        /// through it by way of IshItemHandler.
        /// </summary>
        private readonly IBlockHandler blockHandler;

        /// <summary>
        /// Gives null if the block handler does not implement IISHItemHandler.
        /// </summary>
        internal IISHItemHandler IshItemHandler
        {
            get { return this.blockHandler as IISHItemHandler; }
        }

        public IshCpWriter(PackUnpackContext context)
        {
            // The layout standard from the code plug selects the block handler: V2 and V3 are
            // handled, and any other standard throws LegacyCommonException.
            this.Standard = context.codeplug.CPLStd;
            this.Context = context;

            if (this.Standard == CPLayout_Standard.CPLStandardV2)
            {
                blockHandler = new ISHV2BlockHandler(this.Context);
            }
            else if (this.Standard == CPLayout_Standard.CPLStandardV3)
            {
                blockHandler = new ISHV3BlockHandler(this.Context);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.Error, "unsupported ish layout version.");
            }
        }

        /// <summary>
        /// Returns null. Every other method casts its item context to IshItemContext and then
        /// dereferences it, so it needs a context of that type supplied from elsewhere.
        /// </summary>
        public virtual ItemContext CreateItemContext()
        {
            return null;
        }

        public virtual void WriteCPHeader()
        {
        }

        public virtual void WriteCPTailer()
        {
        }

        /// <summary>
        /// Opens the ISH item for a record and stores offsets and counts in the context for the
        /// later body, entry and tailer calls. Only the list branch sets IsCompositeBlock (to
        /// false), yet the other methods branch on its value.
        /// </summary>
        public virtual void WriteBlockHeader(ItemContext itCtx, ICPRecord record)
        {
            IshItemContext ISHCtx = itCtx as IshItemContext;

            IshType recordType = ISHCtx.ishType;
            string type = string.Empty;

            if (ISHCtx.blkLayout is CompositeLayout)
            {
                type = "Composite";

                CompositeLayout layout = ISHCtx.blkLayout as CompositeLayout;

                // A composite item is written through the partition reader/writer pair for the
                // record's type. The data size must be stored before BeginItemPack, which reads it
                // from the context.
                ISHCtx.ioProvider = this.Context.GetPartitionReaderWriterPair(recordType);

                // (1) calculate item size
                ISHCtx.itemDataSize = IshItemHandler.CalculateCompositeItemDataSize(ISHCtx, layout);

                // (2) begin pack
                int itemId = IshItemHelper.GetNextTypeId(recordType, record);
                // This offset is the base for every composite field and for the padding done in
                // WriteBlockTailer.
                ISHCtx.dataAreaOffset = IshItemHandler.BeginItemPack(ISHCtx, this.logHelper, itemId);

                this.logHelper.LogStartCompositeDataArea(ISHCtx.ioProvider.Logger,
                    ISHCtx.ioProvider.Writer.BaseStream.Position);
            }
            else if (ISHCtx.blkLayout is ListLayout)
            {
                ISHCtx.IsCompositeBlock = false;
                type = "List";
                var listLayout = ISHCtx.blkLayout as ListLayout;
                var header = listLayout.HeaderType;
                var listLet = listLayout.ListletType;

                // The header item uses the header type's partition;
                // CloseListHeaderAndSwitchToListLet later moves writing to the listlet type's
                // partition.
                ISHCtx.ioProvider = this.Context.GetPartitionReaderWriterPair(header);

                ISHCtx.totalEntryCount = record.CPListEntries.Count;
                ISHCtx.remainingEntryCount = ISHCtx.totalEntryCount;

                // Calculate the remaining count
                ISHCtx.headerRecordsCount =
                    IshItemHandler.CalculateListHeaderRecordsCount(listLayout,
                        ISHCtx.totalEntryCount);

                // Only the entries beyond the header's share go into listlets: with 7 entries and
                // a header share of 2, the helper is asked about the 5 left over.
                ISHCtx.listletsRequired =
                    IshItemHelper.CalculateListletsRequired(listLayout,
                        record.CPListEntries.Count - ISHCtx.headerRecordsCount);

                IshItemName firstListletName;
                // When there are listlets
                if ((ISHCtx.totalEntryCount - ISHCtx.headerRecordsCount) > 0)
                {
                    // The header links to its first listlet through PeekNextTypeId, while the
                    // listlet itself later gets its id from GetNextTypeId in WriteNewListletItem.
                    firstListletName = new IshItemName(listLet.Value,
                        IshItemHelper.PeekNextTypeId(listLet));
                }
                else
                {
                    // With no listlets, the header's link to a first listlet is IshItemName.Null.
                    firstListletName = IshItemName.Null;
                }

                // The header item is sized only for the entries it holds itself.
                ISHCtx.itemDataSize = IshItemHandler.CalculateListItemDataSize(ItemStructureType.ListHeader, listLayout,
                    ISHCtx.headerRecordsCount);

                int itemId = IshItemHelper.GetNextTypeId(header, record);
                ISHCtx.elhStandardFieldsOffset = IshItemHandler.BeginItemPack(ISHCtx, this.logHelper, itemId);

                int calculateNumber = ISHCtx.totalEntryCount;
                // For dynamic-size data the first entry must have exactly one field holding a
                // ByteArrayValue, and the count packed into the header becomes the entry list's
                // full dynamic size rather than the entry count. Reading CPListEntries[0] needs at
                // least one entry.
                if (listLayout.IsDynamicSizeData())
                {
                    var cpField = record.CPListEntries[0].CPFields;
                    if (cpField.Count != 1 ||
                        (cpField[0].CPValue as ByteArrayValue) == null)
                    {
                        throw new LegacyCommonException("dynamic data incorrect.");
                    }

                    calculateNumber = record.CPListEntries.GetDynamicListFullSize();
                }

                IshItemHandler.PackExtListHeader(ISHCtx, this.logHelper, calculateNumber, firstListletName);
            }

            Loger.Debug(string.Format("Packing {0} block: {1} - {2} - {3}", type, ISHCtx.blkLayout.Name,
                recordType.Value, record.Index));
        }

        /// <summary>
        /// Finishes the record's last open item. For a composite block it pads the data area from
        /// dataAreaOffset, logs its end, and ends the item with the context's CRC generator.
        /// </summary>
        public virtual void WriteBlockTailer(ItemContext itCtx, ICPRecord record)
        {
            IshItemContext ISHCtx = itCtx as IshItemContext;

            if (ISHCtx.IsCompositeBlock)
            {
                CompositeLayout layout = ISHCtx.blkLayout as CompositeLayout;

                //Pad the DA if there is space remaining.
                ISHCtx.ioProvider.PadDataArea(this.logHelper, layout.DataAreaLayout, ISHCtx.dataAreaOffset);

                this.logHelper.LogEndCompositeDataArea(ISHCtx.ioProvider.Logger);

                IshItemHandler.EndItemPack(ISHCtx, this.logHelper, this.Context.crcGenerator);
            }
            else
            {
                //If the list header is being written, 
                //or there are list lets being written:
                if ((ISHCtx.headerRecordsCount > 0) || (ISHCtx.listletsRequired > 0))
                {
                    this.logHelper.LogEndListEntriesDataArea(ISHCtx.ioProvider.Logger);
                }

                // Closes the last listlet with its listletRecordsCount when listlets exist,
                // otherwise the header with headerRecordsCount. When neither holds entries, no
                // entry calls have run, the log of the list entries' end is skipped, and the
                // still-open header item is closed here.
                var listletRecordsCount = ISHCtx.headerRecordsCount;

                // means that list entry has list let records
                if(ISHCtx.listletsRequired > 0)
                {
                    listletRecordsCount = ISHCtx.listletRecordsCount;
                }

                //outside the loop, finishing up the last item...
                IshItemHandler.CloseListItem(ISHCtx, this.logHelper, listletRecordsCount,
                    this.Context.crcGenerator);
            }
        }

        /// <summary>
        /// Packs one field at a base offset chosen by where it lives: composite fields at
        /// dataAreaOffset, header-area fields at hdaOffset, list-entry fields at the moving
        /// entryOffsetCursor, and any other area type at 0. A null value is logged and skipped. Any
        /// exception, including one from a context that is not an IshItemContext, is wrapped in a
        /// LegacyCommonException with CodePlugRWFailed naming the field and value, logged and
        /// rethrown.
        /// </summary>
        public virtual void WriteBlockBodyField(ItemContext itCtx, ICPField field)
        {
            try
            {
                IshItemContext ISHCtx = itCtx as IshItemContext;
                var fieldLayout = ISHCtx.blkLayout.GetFieldLayout(field.FieldName);
                var fieldParenLayout = fieldLayout.Parent;

                // the data area base offset
                long offset = 0;

                if (ISHCtx.IsCompositeBlock)
                {
                    offset = ISHCtx.dataAreaOffset;
                }
                else if (fieldParenLayout.AreaType ==
                         DataAreaType.HeaderDataArea)
                {
                    offset = ISHCtx.hdaOffset;
                }
                else if (fieldParenLayout.AreaType ==
                         DataAreaType.ListEntriesDataArea)
                {
                    offset = ISHCtx.entryOffsetCursor;
                }

                if(field.CPValue != null)
                {
                    fieldLayout.Pack(ISHCtx.ioProvider, this.logHelper, field.CPValue, offset);
                }
                else
                {
                    Loger.Debug("file.CPValue == null - " + field.FieldName);
                }
            }
            catch (Exception ex)
            {
                string message = FormattableString.Invariant(
        $"Pack Field Error: Field Name: {field.FieldName} Field CP Value: {field.CPValue}");
                LegacyCommonException err = new LegacyCommonException(
        Pritatro.Common.LegacyCustomException.CommonErrorCode.CodePlugRWFailed, message, ex);
                Loger.Error(err);
                throw err;
            }
        }

        /// <summary>
        /// On the first entry of a list whose header holds no entries, closes the header item at
        /// once and opens the first listlet, passing the entry so a dynamic list can size the
        /// listlet from it. The start log reads entryOffsetCursor, which must already point into
        /// the entries area, as set by EndWriteBlockBody or WriteNewListletItem.
        /// </summary>
        public virtual void BeginWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
            IshItemContext ISHCtx = itCtx as IshItemContext;

            if (entry.Index == 0)
            {
                if (ISHCtx.headerRecordsCount == 0)
                {
                    this.CloseListHeaderAndSwitchToListLet(ISHCtx);
                    this.WriteNewListletItem(ISHCtx.remainingEntryCount, ISHCtx, entry);
                }
            }

            this.logHelper.LogStartListEntry(ISHCtx.ioProvider.Logger, ISHCtx.entryOffsetCursor);
        }

        /// <summary>
        /// Pads the entry, counts it off, and decides whether an item boundary falls after it.
        /// Trace for a fixed-size list of 7 entries with header share 2 and capacity 3: after index
        /// 1 the header closes and a listlet of 3 opens; after index 4 that listlet closes and a
        /// last one of 2 opens; after index 6 nothing remains, so WriteBlockTailer closes it.
        /// </summary>
        public virtual void EndWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
            IshItemContext ISHCtx = itCtx as IshItemContext;
            ListLayout listLayout = ISHCtx.blkLayout as ListLayout;

            // Pad the LEDA if space remaining.
            ISHCtx.entryOffsetCursor = ISHCtx.ioProvider.PadDataArea(this.logHelper, listLayout.ListEntryLayout,
                ISHCtx.entryOffsetCursor);

            ISHCtx.remainingEntryCount--;

            this.logHelper.LogEndListEntry(ISHCtx.ioProvider.Logger);

            bool isLastEntry = false;
            bool isStillListHeaderEntry = false;
            //Check if this is the last item to be packed...
            if (ISHCtx.remainingEntryCount == 0) //no more entries.
            {
                // The last open item is closed in WriteBlockTailer, not here.
                return;
            }

            // The header's share has just been written, so the header item closes and writing
            // moves to the listlet partition. isLastEntry marks this case so that no listlet close
            // follows.
            if (ISHCtx.headerRecordsCount == (ISHCtx.totalEntryCount - ISHCtx.remainingEntryCount))
            {
                this.CloseListHeaderAndSwitchToListLet(ISHCtx);
                isLastEntry = true;
            }
            else if (ISHCtx.headerRecordsCount > entry.Index)
            {
                // Entries still inside the header must not close a listlet.
                isStillListHeaderEntry = true;
            }

            // headerRecordsCount is 1 based. Change to 0 based index
            if ((entry.Index + 1) >= ISHCtx.headerRecordsCount)
            {
                // calculate has write data entry number.
                var hasCpListEntriesCount = (entry.Index + 1) - ISHCtx.headerRecordsCount;

                var numIshItemsPerGroup = listLayout.ListletCapacity;
                if (listLayout.IsDynamicSizeData())
                {
                    // For a dynamic list, numIshItemsPerGroup becomes the capacity divided by this
                    // entry's dynamic listlet size.
                    numIshItemsPerGroup = numIshItemsPerGroup / entry.GetDynamicListletSize();
                }

                // hasCpListEntriesCount counts the entries written past the header; a multiple of
                // the entries per listlet marks a boundary, including 0 right after the header
                // closes.
                if ((hasCpListEntriesCount % numIshItemsPerGroup == 0))
                {
                    if ((!isLastEntry) && (!isStillListHeaderEntry))
                    {
                        // list entry close debug log
                        this.logHelper.LogEndListEntriesDataArea(ISHCtx.ioProvider.Logger);
                        // list entry close 

                        IshItemHandler.CloseListItem(ISHCtx, this.logHelper, ISHCtx.listletRecordsCount,
                            this.Context.crcGenerator);
                    }

                    //set a correct listlet record count for dynamic list.
                    if (listLayout.IsDynamicSizeData())
                    {
                        // A dynamic listlet is sized from the next entry, the first one the new
                        // listlet will hold.
                        this.WriteNewListletItem(ISHCtx.remainingEntryCount, ISHCtx, entry.Next() as ICPListEntry);
                    }
                    else
                    {
                        this.WriteNewListletItem(ISHCtx.remainingEntryCount, ISHCtx);
                    }
                }
            }
        }

        // Close List Header And Switch To List Let
        private void CloseListHeaderAndSwitchToListLet(IshItemContext itCtx)
        {
            var layoutType = itCtx.blkLayout as ListLayout;
            // Closes the header item with the number of entries it holds, then points later writes
            // at the listlet type's partition.
            IshItemHandler.CloseListItem(itCtx, this.logHelper, itCtx.headerRecordsCount, this.Context.crcGenerator);

            itCtx.ioProvider = this.Context.GetPartitionReaderWriterPair(layoutType.ListletType);
        }

        // Write New Listlet Item for list let
        private void WriteNewListletItem(int remainingEntryCount, IshItemContext itCtx, ICPListEntry toWriteEntry = null)
        {
            // Opens the next listlet item: takes a new id, decides its entry count and its link to
            // the following listlet, and sets ledaOffset and entryOffsetCursor to where its
            // entries begin.
            var listLayout = itCtx.blkLayout as ListLayout;
            int remainingEntries = remainingEntryCount;

            int itemId = IshItemHelper.GetNextTypeId(listLayout.ListletType);
            Loger.Debug("\nPacking List Let Block: " + listLayout.ListletType.Value.ToString() + " - " +
                itemId.ToString());

            IshItemName nextListletName;
            // A listlet that is not the last is full, holding ListletCapacity entries, and links
            // to the peeked next id. The last one holds what remains (for a dynamic list, the
            // entry's dynamic listlet size) and links to IshItemName.Null. With 5 remaining and
            // capacity 3 it holds 3; with 2 remaining it is the last and holds 2.
            if (this.IsLastListlet(remainingEntries, listLayout))
            {
                if (listLayout.IsDynamicSizeData())
                {
                    if (toWriteEntry == null)
                    {
                        throw new ArgumentNullException(nameof(toWriteEntry));
                    }

                    itCtx.listletRecordsCount = toWriteEntry.GetDynamicListletSize();
                }
                else
                {
                    itCtx.listletRecordsCount = remainingEntries;
                }

                nextListletName = IshItemName.Null;
            }
            else
            {
                itCtx.listletRecordsCount = listLayout.ListletCapacity;
                nextListletName = new IshItemName(listLayout.ListletType.Value,
                    IshItemHelper.PeekNextTypeId(listLayout.ListletType));
            }

            int itemSize = IshItemHandler.CalculateListItemDataSize(ItemStructureType.ListListlet, listLayout,
                itCtx.listletRecordsCount);
            long standardFieldOffset = IshItemHandler.BeginListletItemPack(itCtx, this.logHelper, itemId, itemSize);

            itCtx.IsWritingListLet = true;

            IshItemHandler.PackExtListListletHeader(itCtx, this.logHelper, nextListletName);

            // pack ISH item data, the total length
            itCtx.ledaOffset = standardFieldOffset + 6L;

            // Entries start 6 bytes past the standard-field offset returned by
            // BeginListletItemPack. After the listlet header is packed, the stream must stand
            // exactly there, otherwise an IOException is thrown.
            if (itCtx.ioProvider.Writer.BaseStream.Position != itCtx.ledaOffset)
            {
                throw new System.IO.IOException();
            }

            this.logHelper.LogStartListEntriesDataArea(itCtx.ioProvider.Logger, itCtx.ledaOffset);

            itCtx.entryOffsetCursor = itCtx.ledaOffset;
        }

        // check remainingEntries is last list let
        private bool IsLastListlet(int remainingEntryCount, ListLayout listLayout)
        {
            // for dynamic list, check if there is only one entry remaining
            if (listLayout.IsDynamicSizeData())
            {
                // A dynamic list treats only the final entry as reaching the last listlet; a fixed
                // list does so once the rest fits in one listlet, for example 3 remaining with
                // capacity 3.
                return (remainingEntryCount == 1);
            }
            else
            {
                // For non dynamic list, check if the remaining entries are less than one listlet or the capacity of one listlet
                return (remainingEntryCount <= listLayout.ListletCapacity);
            }
        }

        public virtual void BeginWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// For a list block, closes the header's own data area: pads it when one is defined with a
        /// nonzero size, then, if the header holds entries, sets ledaOffset and entryOffsetCursor
        /// just past the header data area for the entry calls. Composite blocks do nothing here.
        /// </summary>
        public virtual void EndWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
            IshItemContext ISHCtx = itCtx as IshItemContext;

            if (ISHCtx.IsCompositeBlock == false)
            {
                ListLayout listLayout = ISHCtx.blkLayout as ListLayout;

                if ((listLayout.HeaderDataAreaLayout != null) && (listLayout.HeaderDataAreaSize > 0))
                {
                    //Pad the HDA if there is space remaining.
                    ISHCtx.ioProvider.PadDataArea(this.logHelper, listLayout.HeaderDataAreaLayout,
                        ISHCtx.hdaOffset);
                }

                this.logHelper.LogEndListHeaderDataArea(ISHCtx.ioProvider.Logger);

                if (ISHCtx.headerRecordsCount > 0)
                {
                    // pack list entry block item name.
                    ISHCtx.ledaOffset = ISHCtx.hdaOffset + listLayout.HeaderDataAreaSize;

                    // The stream must already stand at hdaOffset plus the header data area size
                    // (hdaOffset is not assigned in this class); otherwise an IOException is
                    // thrown.
                    if (ISHCtx.ioProvider.Writer.BaseStream.Position != ISHCtx.ledaOffset)
                    {
                        throw new System.IO.IOException();
                    }

                    ISHCtx.entryOffsetCursor = ISHCtx.ledaOffset;

                    this.logHelper.LogStartListEntriesDataArea(ISHCtx.ioProvider.Logger, ISHCtx.ledaOffset);
                }
            }
        }
    }
}
