/*
 * Turns a Codeplug's raw partition images into document models, with individual field blocks also
 * unpackable on demand. Each partition goes through three steps in order: its image is parsed into
 * ISH items, list fragments are grouped into header-plus-listlet collections, and each item's
 * packed bytes are decoded into fields through the layout matching its type. Unpack then runs a
 * chain of visitors that builds the CP document and copies its values into a BL document, while
 * ExportCPDocument stops after building the CP document. Partition items are transient: they are
 * cleared in a finally block whether the run succeeds or fails. All field decoding meets in the
 * core UnpackDataArea loop, which walks fixed-size entries and asks a bounds-check delegate before
 * reading each field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using BL.Compile.Core.CPVisitor;
using BL.Compile.Core.ISHBasic;
using BL.Compile.Core.Interface;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Exceptions;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Engine.BLVisitor;
using BL.Compile.Interface;
using BL.Core.Interface;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Metadata.Service;
using BL.Compile.Definitions;

namespace BL.Compile.Core.Ish
{
    /// <summary>
    /// Class for unpacking an entire Codeplug to BLDocument
    /// </summary>
    public class Unpacker : Transformer
    {
        /// <summary>
        /// The CP document filled in place by the construction visitors and returned by
        /// ExportCPDocument; the three-argument constructor leaves it unset.
        /// </summary>
        private readonly ICPDocument cpDocument;
        private readonly ICompileMetadataServiceSingleton _compileMetadataServiceSingleton;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="cpD"></param>
        /// <param name="finder"></param>
        /// <param name="cpLayoutStd"></param>
        /// <param name="isBigEndian"></param>
        /// <param name="validateChecksum"></param>
        public Unpacker(ICPDocument cpD, IContextHelper finder, 
            CPLayout_Standard cpLayoutStd, bool isBigEndian, bool validateChecksum, ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            // An Undefined layout standard is refused before the item factory is created from it.
            if (cpLayoutStd == CPLayout_Standard.Undefined)
            {
                throw new ArgumentException("itemFactory");
            }

            CrcGenerator = new Crc16Generator();
            // The factory is picked per layout standard and later handed to PartitionImageReader
            // to build typed items while parsing.
            ItemFactory = IshItemFactoryCreator.Instance().CreateIshItemFactory(cpLayoutStd);
            cpDocument = cpD;
            _compileMetadataServiceSingleton = compileMetadataServiceSingleton;
            
            this.contextHelper = finder;
            this.isBigEndian = isBigEndian;
            this.validateChecksum = validateChecksum;
        }

        /// <summary>
        /// Sets only endianness, the item factory and the metadata service; cpDocument and
        /// CrcGenerator stay unset, so this form suits the UnpackFields* entry points, which use
        /// neither.
        /// </summary>
        public Unpacker(bool isBigEndian, CPLayout_Standard cpLayoutStd, ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            _compileMetadataServiceSingleton = compileMetadataServiceSingleton;
            this.isBigEndian = isBigEndian;
            ItemFactory = IshItemFactoryCreator.Instance().CreateIshItemFactory(cpLayoutStd);
        }

        /// <summary>
        /// Gets the crc generator
        /// </summary>
        public Crc16Generator CrcGenerator
        {
            get;
        }

        internal IshItemFactory ItemFactory
        {
            get;
        }

        #region public methods

        /// <summary>
        /// Read the input data (Codeplug) then generate an BLDocument in memory.
        /// </summary>
        /// <param name="codeplug"></param>
        /// <param name="doc"></param>
        /// <param name="checkFieldExistence"></param>
        /// <exception cref="PackUnpackException">Thrown when the unpacking process </exception>
        public virtual void Unpack(Codeplug codeplug, IBLDocument doc, bool checkFieldExistence)
        {
            if (codeplug == null)
            {
                // Argument failures are wrapped so callers only have to catch PackUnpackException.
                throw new PackUnpackException("Pack process aborted", new ArgumentNullException("codeplug"));
            }

            if (!codeplug.Partitions.Any())
            {
                throw new PackUnpackException("Pack process aborted", new ArgumentException("Codeplug must contain at least 1 partition"));
            }

            try
            {
                // Every partition is decoded before any data exchange, because the visitors in
                // DoDataExchange walk all partitions at once.
                UnpackPartitions(codeplug.Partitions);

                DoDataExchange(codeplug.Partitions, doc, checkFieldExistence);
            }
            catch (Exception ex)
            {
                // A PackUnpackException is rethrown untouched; any other exception is wrapped with
                // its message appended.
                if (ex is PackUnpackException)
                {
                    throw;
                }
                throw new PackUnpackException("Compile process aborted" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, emptying each partition's Items while leaving
                // its Image as it is.
                ClearAllPartitionItems(codeplug);
            }
        }

        /// <summary>
        /// Read the input data (Codeplug) then generate an CPDocument in memory.
        /// </summary>
        /// <param name="codeplug"></param>
        /// <exception cref="PackUnpackException">Thrown when the unpacking process </exception>
        public ICPDocument ExportCPDocument(Codeplug codeplug)
        {
            if (codeplug == null)
            {
                throw new PackUnpackException("Compile process aborted", new ArgumentNullException("codeplug"));
            }

            if (!codeplug.Partitions.Any())
            {
                throw new PackUnpackException("Compile process aborted", new ArgumentException("Codeplug must contain at least 1 partition"));
            }

            try
            {
                // Same per-partition decode as UnpackPartitions, but afterwards only the CP
                // document is built, with no BL data exchange.
                foreach (Partition partition in codeplug.Partitions)
                {
                    UnpackPartition(partition);
                }

                // The listlet map returned here is not needed for export and is dropped.
                UnpackCPDocument(codeplug.Partitions);
            }
            catch (Exception ex)
            {
                if (ex is PackUnpackException)
                {
                    throw;
                }
                throw new PackUnpackException("Compile process aborted" + ex.Message, ex);
            }
            finally
            {
                ClearAllPartitionItems(codeplug);
            }
            return cpDocument;
        }

        /// <summary>
        /// unpack the field collection
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fieldLayout"></param>
        /// <param name="containIshIndicator"></param>
        /// <returns></returns>
        public FieldCollection UnpackFieldsFromCompositeBlock(Pritatro.Common.Communication.CommonUtil.IshItem data, FieldLayout fieldLayout, bool containIshIndicator)
        {
            // A one-layout collection lets a single field layout go through the same
            // UnpackDataArea path as full items.
            FieldCollection unpackedFields = new FieldCollection();
            FieldLayoutCollection layouts = new FieldLayoutCollection();
            layouts.Add_Internal(fieldLayout);

            int BlockoffsetOfIshItemData = 0;
            // When the data starts with an ISH indicator byte it is skipped: 10 bytes with the
            // indicator become a 9-byte buffer copied from index 1.
            if (containIshIndicator)
            {
                BlockoffsetOfIshItemData++;
            }

            byte[] ishItemData = new byte[data.Data.Length - BlockoffsetOfIshItemData];
            Array.Copy(data.Data, BlockoffsetOfIshItemData, ishItemData, 0, ishItemData.Length);

            using (ByteBufferStream packedData = new ByteBufferStream(ishItemData, false))
            {
                ByteBufferStreamReader reader = new ByteBufferStreamReader(packedData, isBigEndian);
                // With a null item the loop uses CanReadPartialFields, a count of 1 and the whole
                // buffer length as the area size.
                UnpackDataArea(null, packedData, layouts, unpackedFields, ishItemData.Length, isBigEndian);
            }
            return unpackedFields;
        }

        /// <summary>
        /// unpack the field collection
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fieldLayout"></param>
        /// <param name="containIshIndicator"></param>
        /// <param name="Blockoffset"></param>
        /// <returns></returns>
        public FieldCollection UnpackFieldsFromCompositeBlock(Pritatro.Common.Communication.CommonUtil.IshItem data, FieldLayout fieldLayout, bool containIshIndicator, int Blockoffset)
        {
            FieldCollection unpackedFields = new FieldCollection();
            FieldLayoutCollection layouts = new FieldLayoutCollection();
            layouts.Add_Internal(fieldLayout);

            int BlockoffsetOfIshItemData = 0;
            if (containIshIndicator)
            {
                BlockoffsetOfIshItemData++;
            }
            // Start index = indicator byte (0 or 1) minus Blockoffset. With the indicator and
            // Blockoffset 0 it is 1, matching the other overload; with Blockoffset 3 it is -2, so
            // the buffer grows by 2.
            BlockoffsetOfIshItemData -= Blockoffset;
            byte[] ishItemData = new byte[data.Data.Length - BlockoffsetOfIshItemData];
            // A non-negative start trims leading bytes; a negative start copies all data to the
            // end of the larger buffer, leaving zero bytes in front. For example, 10 data bytes
            // and start -2 give a 12-byte buffer with the data at index 2.
            if (BlockoffsetOfIshItemData >= 0)
            {
                Array.Copy(data.Data, BlockoffsetOfIshItemData, ishItemData, 0, ishItemData.Length);
            }
            else
            {
                Array.Copy(data.Data, 0, ishItemData, ishItemData.Length - data.Data.Length, data.Data.Length);
            }

            using (ByteBufferStream packedData = new ByteBufferStream(ishItemData, false))
            {
                ByteBufferStreamReader reader = new ByteBufferStreamReader(packedData, isBigEndian);
                UnpackDataArea(null, packedData, layouts, unpackedFields, ishItemData.Length, isBigEndian);
            }
            return unpackedFields;
        }

        /// <summary>
        /// unpack the field collection from a listlet entry
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fieldLayout"></param>
        /// <param name="dataSize"></param>
        /// <returns></returns>
        public FieldCollection UnpackFieldsFromListLetEntry(Pritatro.Common.Communication.CommonUtil.IshItem data, FieldLayout fieldLayout, int dataSize)
        {
            FieldCollection unpackedFields = new FieldCollection();
            FieldLayoutCollection layouts = new FieldLayoutCollection();
            layouts.Add_Internal(fieldLayout);

            // Only the trailing dataSize bytes are taken: 20 bytes of Data with dataSize 6 are
            // copied from index 14.
            int BlockoffsetOfIshItemData = data.Data.Length - dataSize;

            byte[] ishItemData = new byte[dataSize];
            Array.Copy(data.Data, BlockoffsetOfIshItemData, ishItemData, 0, ishItemData.Length);

            using (ByteBufferStream packedData = new ByteBufferStream(ishItemData, false))
            {
                UnpackDataArea(null, packedData, layouts, unpackedFields, ishItemData.Length, isBigEndian);
            }
            return unpackedFields;
        }

        #endregion public methods

        #region helper methods

        private void UnpackPartitions(PartitionCollection partitionCollection)
        {
            foreach (Partition partition in partitionCollection)
            {
                UnpackPartition(partition);
            }
        }

        /// <summary>
        /// Unpacks a partition
        /// </summary>
        /// <param name="partition"></param>
        protected virtual void UnpackPartition(Partition partition)
        {
            // The order matters: list assembly needs the parsed items, and UnpackPartitionItems
            // needs the ListItems that assembly sets.
            ParsePartitionImage(partition);
            AssembleListFragments(partition);
            UnpackPartitionItems(partition);
        }

        /// <summary>
        /// create and export the Cpd object in memeory
        /// </summary>
        /// <param name="partitions"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<IshItemName, List<int>>> UnpackCPDocument(PartitionCollection partitions)
        {
            // The construct visitor fills cpDocument from the partitions, the upgrade visitor then
            // runs over the finished document, and Output(false) is called before the map is
            // returned.
            using (ConstructCPDocumentVisitor construct = new ConstructCPDocumentVisitor())
            {
                cpDocument.Accept(construct, partitions);
                using (var upgradeCPLayoutVisitor = new UpgradeCPLayoutVisitor())
                {
                    cpDocument.Accept(upgradeCPLayoutVisitor, null);
                    cpDocument.Output(false);
                }
                // The map is keyed first by a string and then by ISH item name, giving integer
                // lists that CreateBLRecordVisitor uses to link listlets.
                return construct.ListletItemMap;
            }
        }

        /// <summary>
        /// Converts the unpacked Codeplug to the target BL document (raw unpacked data to BLDocument)
        /// </summary>
        /// <param name="partitions"></param>
        /// <param name="doc"></param>
        /// <param name="checkFieldExistence"></param>
        protected virtual void DoDataExchange(PartitionCollection partitions, IBLDocument doc, bool checkFieldExistence)
        {
            // Building the CP document must come first, because its listlet map feeds record
            // creation below.
            Dictionary<string, Dictionary<IshItemName, List<int>>> listIDMap = UnpackCPDocument(partitions);

            // The context helper adjusts the CP document before CP references are resolved against
            // it.
            contextHelper.FixCPDocumentOnUnpacking(cpDocument);
            using (ResolveCPReferenceVisitor traver = new ResolveCPReferenceVisitor(cpDocument))
            {
                cpDocument.Accept(traver, partitions);
            }

            using (BuildField2RecSetMapVisitor field2RecSetMapVisitor = new BuildField2RecSetMapVisitor())
            {
                // Only the BL document's structure is walked here, to map fields to record sets
                // before any records exist.
                doc.Root.AcceptStructureOnly(field2RecSetMapVisitor);
                using (CreateBLRecordVisitor traver = new CreateBLRecordVisitor(doc, contextHelper, listIDMap, field2RecSetMapVisitor.Field2RecsetMap, _compileMetadataServiceSingleton))
                {
                    cpDocument.Accept(traver, partitions);

                    // BL references are resolved with the tracker filled during record creation,
                    // so this visitor has to run after CreateBLRecordVisitor has walked the CP
                    // document.
                    using (ResolveBLReferenceVisitor resolve = new ResolveBLReferenceVisitor(traver.ReferenceTracker, checkFieldExistence))
                    {
                        doc.Root.Accept(resolve);
                        // Values are copied last, once records and references are in place.
                        using (UnpackCPValueVisitor unpacker = new UnpackCPValueVisitor(doc))
                        {
                            cpDocument.Accept(unpacker, doc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assembles the list fragments to the list structures
        /// </summary>
        /// <param name="partition"></param>
        protected virtual void AssembleListFragments(Partition partition)
        {
            // With no list headers, ListItems is left untouched; UnpackLists skips a null
            // ListItems.
            if (partition.Items.ListHeaders.Any())
            {
                using (ListItemReader reader = new ListItemReader(partition.Items))
                {
                    ListItemCollectionCollection listItems = new ListItemCollectionCollection();

                    // Each successful Read groups one list, a header followed by its listlets,
                    // into reader.List.
                    while (reader.Read())
                    {
                        listItems.Add(reader.List);
                    }
                    partition.Items.ListItems = listItems;
                }
            }
        }

        /// <summary>
        /// Parses partition image to ISH item list
        /// </summary>
        /// <param name="partition"></param>
        protected virtual void ParsePartitionImage(Partition partition)
        {
            // An empty image returns before Items is cleared, so existing items remain.
            if (partition.Image.Length == 0)
            {
                return;
            }

            // Items are cleared before reading so a second parse does not add duplicates.
            partition.Items.Clear();
            using (PartitionImageReader reader = new PartitionImageReader(partition, CrcGenerator, ItemFactory, partition.Parent.CPLStd, isBigEndian, validateChecksum, partition.ContainIshIndicator))
            {
                while (reader.Read())
                {
                    if (reader.Item.Layout != null)
                    {
                        Loger.Debug("Add ish item: " + reader.Item.Layout.Name + "[" + reader.Item.IshType.Value.ToString() + ":" + reader.Item.Id.ToString() + "]");
                    }
                    else
                    {
                        Loger.Debug("Add ish item: No Layout[" + reader.Item.IshType.Value.ToString() + ":" + reader.Item.Id.ToString() + "]");
                    }

                    // Dummy items are read and logged to advance through the image but are never
                    // stored.
                    if (!(reader.Item is DummyItem))
                    {
                        partition.Items.Add(reader.Item);
                    }
                }
            }
        }

        /// <summary>
        /// Clears all partition image
        /// </summary>
        protected virtual void ClearAllPartitionItems(Codeplug codeplug)
        {
            foreach (Partition partition in codeplug.Partitions)
            {
                partition.Items.Clear();
            }
        }

        #endregion helper methods

        #region Unpacking method for Items

        /// <summary>
        /// Unpacks the partition items.
        /// </summary>
        /// <param name="partition"></param>
        protected virtual void UnpackPartitionItems(Partition partition)
        {
            // Composites are unpacked before lists; the two steps touch separate item sets.
            UnpackComposites(partition);
            UnpackLists(partition);
        }

        private void UnpackComposites(Partition partition)
        {
            // Enumerating Items through ICollection<CompositeItem> yields the composite items
            // only; list items live in ListItems.
            ICollection<CompositeItem> items = partition.Items;

            if (items == null)
            {
                return;
            }

            foreach (CompositeItem item in items)
            {
                CompositeLayout layout = partition.Layouts.Find(item.Type);

                // Every composite needs a layout for its ISH type; a missing one stops the whole
                // unpack, with the type value and name in the message.
                if (layout == null)
                {
                    String msg = string.Format(CultureInfo.InvariantCulture,
                        "Cannot find layout for ISH type {0} ({1})", item.Type.Value, item.Type.Name);
                    throw new PackUnpackException("StructureLayoutNotFoundException - " + msg);
                }
                UnpackItem(item, layout);
            }
        }

        private void UnpackLists(Partition partition)
        {
            if (partition.Items.ListItems == null)
            {
                return;
            }

            foreach (ListItemCollection collections in partition.Items.ListItems)
            {
                // Element 0 of each list collection is read as the header, and its layout decodes
                // both the header and every listlet after it.
                ListHeaderItem header = collections[0] as ListHeaderItem;
                ListLayout layout = partition.Layouts.Find(header.Type);

                if (layout == null)
                {
                    String msg = string.Format(CultureInfo.InvariantCulture,
                        "Cannot find layout for ISH type {0} ({1})", header.Type.Value, header.Type.Name);
                    throw new PackUnpackException("StructureLayoutNotFoundException - " + msg);
                }

                UnpackItem(header, layout);
                int size = collections.Count;
                // A size of 1 means a header with no listlets; otherwise each listlet is decoded
                // with the header's ListEntrySize.
                if (size != 1)
                {
                    for (int i = 1; i < size; i++)
                    {
                        ListListletItem listlet = collections[i] as ListListletItem;
                        UnpackItem(listlet, layout, header.ListEntrySize);
                    }
                }
            }
        }

        /// <summary>
        /// Unpacks a composite item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="layout"></param>
        protected virtual void UnpackItem(CompositeItem item, CompositeLayout layout)
        {
            // A composite is one entry of layout.Size bytes.
            UnpackDataArea(item, item.DataArea.PackedData, layout.DataAreaLayout.FieldLayouts, item.DataArea.UnpackedData, layout.Size, isBigEndian);
        }

        /// <summary>
        /// Unpacks a list header item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="layout"></param>
        protected virtual void UnpackItem(ListHeaderItem item, ListLayout layout)
        {
            // The header data area is decoded only when the layout defines header fields, using
            // the item's own header size.
            if (layout.HeaderDataAreaLayout != null && layout.HeaderDataAreaLayout.FieldLayouts.Any())
            {
                UnpackDataArea(item, item.HeaderDataArea.PackedData, layout.HeaderDataAreaLayout.FieldLayouts, item.HeaderDataArea.UnpackedData, item.HeaderDataAreaSize, isBigEndian);
            }

            if (layout.ListEntryLayout != null && item.HeaderListEntries != null)
            {
                // Header list entries repeat item.Count times with a stride of ListEntrySize.
                UnpackDataArea(item, item.HeaderListEntries.PackedData, layout.ListEntryLayout.FieldLayouts, item.HeaderListEntries.UnpackedData, item.Count, item.ListEntrySize, isBigEndian);

            }
        }

        /// <summary>
        /// Unpacks a list listlet item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="layout"></param>
        /// <param name="listEntrySize"></param>
        protected virtual void UnpackItem(ListListletItem item, ListLayout layout, int listEntrySize)
        {
            if (layout.ListEntryLayout == null)
            {
                return;
            }
            // When the first entry field is a byte array, the listlet is decoded in a single pass
            // instead of once per entry.
            int count = layout.ListEntryLayout.FieldLayouts[0] is ByteArrayFieldLayout ? 1 : item.Count;
            UnpackDataArea(item, item.DataArea.PackedData, layout.ListEntryLayout.FieldLayouts, item.DataArea.UnpackedData, count, listEntrySize, isBigEndian);
        }

        /// <summary>
        /// Read the specified value bytes from the specified reader
        /// </summary>
        /// <param name="item"></param>
        /// <param name="packedData"></param>
        /// <param name="layouts"></param>
        /// <param name="unpackedFields"></param>
        /// <param name="dataAreaSize"></param>
        /// <param name="isBigEndian">indicate if we read from big endian</param>
        private void UnpackDataArea(IshItem item, ByteBufferStream packedData,
            FieldLayoutCollection layouts, FieldCollection unpackedFields, int dataAreaSize, bool isBigEndian)
        {
            // Shorthand for a single entry, count 1.
            UnpackDataArea(item, new ByteBufferStreamReader(packedData, isBigEndian), layouts, unpackedFields, 1, dataAreaSize);
        }

        private void UnpackDataArea(IshItem item, ByteBufferStream packedData,
            FieldLayoutCollection layouts, FieldCollection unpackedFields, int count, int dataAreaSize, bool isBigEndian)
        {
            UnpackDataArea(item, new ByteBufferStreamReader(packedData, isBigEndian), layouts, unpackedFields, count, dataAreaSize);
        }

        private void UnpackDataArea(IshItem item, ByteBufferStreamReader reader,
            FieldLayoutCollection layouts, FieldCollection unpackedFields, int count, int dataAreaSize)
        {
            // Field offsets are relative to each entry, and the base advances by dataAreaSize per
            // entry: with count 3 and size 8 the bases are 0, 8 and 16.
            int offset = 0;
            // Standalone blocks (null item) use the partial check; items get a check chosen by
            // their area type.
            CanReadFieldDelegate canReadField = CanReadPartialFields;
            if (item != null)
            {
                canReadField = GetCanReadFieldDelegate(layouts);
            }
            for (int i = 1; i <= count; i++)
            {
                foreach (FieldLayout fieldLayout in layouts)
                {
                    // The field with this name skips the check. A failed check breaks out of the
                    // current entry's remaining fields only, and the outer loop moves on to the
                    // next entry.
                    if (fieldLayout.Name != "RadInfoFLASHportFLASHcode_A8132" && !canReadField(reader, fieldLayout, i, dataAreaSize))
                    {
                        break;
                    }

                    // Byte-array layouts also receive the owning item, which other layouts do not.
                    if (fieldLayout is ByteArrayFieldLayout)
                    {
                        (fieldLayout as ByteArrayFieldLayout).Unpack(item, reader, unpackedFields, offset);
                    }
                    else
                    {
                        fieldLayout.Unpack(reader, unpackedFields, offset);
                    }
                }
                offset += dataAreaSize;
            }
        }

        private delegate Boolean CanReadFieldDelegate(
            ByteBufferStreamReader reader, FieldLayout layout, int count, int dataAreaSize);

        private bool CanReadPartialFields(
            ByteBufferStreamReader reader, FieldLayout layout, int count, int dataAreaSize)
        {
            // The field must fit inside one entry, and the entries up to this one must fit in the
            // stream: with size 8, entry 3 and a 20-byte stream, 24 > 20, so every field of entry
            // 3 is skipped.
            return layout.Offset + layout.Size <= dataAreaSize && !(count * dataAreaSize > reader.BaseStream.Length);
        }

        private CanReadFieldDelegate GetCanReadFieldDelegate(FieldLayoutCollection layouts)
        {
            CanReadFieldDelegate canReadField;

            // Composite and list header areas share one check; any other area type throws.
            switch (layouts.Parent.AreaType)
            {
                case DataAreaType.Composite:
                    canReadField = CanReadCompositeDataAreaField;
                    break;
                case DataAreaType.ListHeader:
                    canReadField = CanReadCompositeDataAreaField;
                    break;
                case DataAreaType.ListEntry:
                    canReadField = CanReadListEntryDataAreaField;
                    break;
                default:
                    throw new LegacyCommonException(CommonErrorCode.UndefinedArgument,
                        string.Format(CultureInfo.InvariantCulture, "Area Type: {0}", layouts.Parent.AreaType));
            }

            return canReadField;
        }

        private bool CanReadCompositeDataAreaField(
            ByteBufferStreamReader reader, FieldLayout layout, int count, int dataAreaSize)
        {
            // Field end = offset + size; for example, offset 6 and size 4 give 10.
            int fieldRangeEnd = layout.Offset + layout.Size;
            // These two named fields are checked against the area size only, not the stream
            // length.
            if (layout.Name == "STRING_ASTRO_SYS_PATH_SOFT_ID_USER_NAME" || layout.Name == "RadInfoFLASHportFLASHcode_A8132")
            {
                return fieldRangeEnd <= dataAreaSize;
            }

            // Both limits apply here: with an end of 10, an area of 12 and an 8-byte stream the
            // field is skipped.
            return fieldRangeEnd <= dataAreaSize && !(fieldRangeEnd > reader.BaseStream.Length);
        }

        private bool CanReadListEntryDataAreaField(
            ByteBufferStreamReader reader, FieldLayout layout, int count, int dataAreaSize)
        {
            int fieldRangeEnd = layout.Offset + layout.Size;
            // Here count is the 1-based entry index, so a field is read only if it fits within an
            // entry and that whole entry lies inside the stream.
            return fieldRangeEnd <= dataAreaSize && !(count * dataAreaSize > reader.BaseStream.Length);
        }

        #endregion Unpacking method for Items
    }
}
