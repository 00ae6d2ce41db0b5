/*
 * Round-trip tests of the codeplug packer and unpacker over a one-partition layout built by hand.
 * BuildCodeplug gives the byte layouts for a RADIO composite and a ZONE list. BuildDocument gives
 * CP document block types bound to those layouts by type id. PackSample fills one RADIO record and
 * five ZONE entries, then packs them into the partition image. The tests then unpack into a fresh
 * document, sometimes after first altering the image: flipping a byte, or rebuilding it item by
 * item with RebuildImage. NoContext answers every caller hook with null or nothing. The last tests
 * cover the format converter, the type-id tracker and the password field layout on their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BL.Compile.Core.Interface;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Exceptions;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Definitions.CPElement;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    public class CodeplugPackUnpackTests
    {
        /// <summary>
        /// A caller with no resolvers, fix-ups or writer of its own.
        /// </summary>
        private class NoContext : IContextHelper
        {
            /// <summary>
            /// Every finder returns null and both fix-ups do nothing, so packing and unpacking rely
            /// only on the layouts and the document.
            /// </summary>
            public List<string> FindFieldBLPath(string fieldtag) => null;
            public object FindFieldHostParam(string fieldName) => null;
            public object FindBLRecordResolver(string blockName) => null;
            public object FindBLListEntryResolver(string blockName) => null;
            public object FindCPStructureResolver(string setName, bool isEmbeddedSet) => null;
            public object FindCPStructureClassifier(string setName) => null;
            public object FindBLRecordClassifier(string blockName) => null;
            public object FindBLListEntryClassifier(string blockName) => null;
            public object FindCPLayoutModifier(string blockName) => null;
            public void FixCPDocumentOnPacking(ICPDocument doc) { }
            public void FixCPDocumentOnUnpacking(ICPDocument doc) { }
            public List<BLRecordDescriptor> ExecuteBLDefaultResolver(ICPFieldContainer record, IBLDocument BLDocument, Dictionary<string, List<IRecSet>> field2RSMap) => null;
            public ICPWriter CreateCustomizedCPWriter(ProductFamily productFamily, CPWriterContext context) => null;
        }

        /// <summary>
        /// A 3.0 codeplug of one partition: composite RADIO (a word, a 4-bit value and a flag
        /// sharing a byte, an ASCII and a BCD string) and list ZONE (2 entries in its header,
        /// 2 per listlet).
        /// </summary>
        private static Codeplug BuildCodeplug(CPLayout_Standard standard = CPLayout_Standard.V3, int zoneHeaderDataSize = 0)
        {
            // Data offsets: CHANNEL_NUM takes bytes 0–1, POWER and SCAN share byte 2, ALIAS starts
            // at byte 3 and is 8 long, and PIN starts at byte 11 with 'F' as its pad character.
            var radio = new CompositeLayout("RADIO", new CompositeType("RADIO", 0x0101, true), 16);
            radio.DataAreaLayout.FieldLayouts.Add(new IntFieldLayout("CHANNEL_NUM", TypeCode.UInt16, 0));
            radio.DataAreaLayout.FieldLayouts.Add(new IntFieldLayout("POWER", TypeCode.Byte, 2, 7, 4));
            radio.DataAreaLayout.FieldLayouts.Add(new BoolFieldLayout("SCAN", 2, 1));
            radio.DataAreaLayout.FieldLayouts.Add(new StringFieldLayout("ALIAS", StringEncoding.Ascii, 3, FieldJustification.LsbJustified, 8));
            radio.DataAreaLayout.FieldLayouts.Add(new StringFieldLayout("PIN", StringEncoding.BcdBigEndian, 11, FieldJustification.LsbJustified, 6, 'F'));

            // With five entries, two go in the header, two in the first listlet and one in a
            // second listlet. That makes four items in all, together with RADIO.
            var zone = new ListLayout("ZONE", new ListHeaderType("ZONE", 0x0105, true), new ListListletType("ZONE_LISTLET", 0x0106),
                10, 2, 2, zoneHeaderDataSize, 2, false, false);
            zone.ListEntryLayout.FieldLayouts.Add(new IntFieldLayout("CHANNEL_ID", TypeCode.UInt16, 0));

            // The partition starts with an empty buffer, and the packer writes the image into it.
            var partition = new Partition(PartitionType.Codeplug, AccessRights.READWRITE, new ByteBufferStream(), true);
            partition.Layouts.Add(radio);
            partition.Layouts.Add(zone);
            var codeplug = new Codeplug(standard);
            codeplug.Partitions.Add(partition);
            return codeplug;
        }

        private static CPDocument BuildDocument(Codeplug codeplug)
        {
            var doc = new CPDocument(ProductFamily.ASTRO25, "01.00.00");
            var layouts = codeplug.Partitions[0].Layouts;
            // Each block type is bound to the layout that has its type id (0x0101 here, 0x0105 for
            // ZONE), so the ids must match those in BuildCodeplug.
            var radio = new CPBlockType(layouts.Find(0x0101), 0x0101) { Name = "RADIO", FullName = "RADIO" };
            doc["RADIO"] = radio;
            radio.DefaultRecord["CHANNEL_NUM"] = new CPUIntField { FieldName = "CHANNEL_NUM" };
            radio.DefaultRecord["POWER"] = new CPUIntField { FieldName = "POWER" };
            radio.DefaultRecord["SCAN"] = new CPBoolField { FieldName = "SCAN" };
            radio.DefaultRecord["ALIAS"] = new CPStringField { FieldName = "ALIAS" };
            radio.DefaultRecord["PIN"] = new CPStringField { FieldName = "PIN" };
            // A list block holds its fields on DefaultListEntry, not on the record itself.
            var zone = new CPBlockType(layouts.Find(0x0105), 0x0105) { Name = "ZONE", FullName = "ZONE", IsListBlk = true };
            doc["ZONE"] = zone;
            zone.DefaultRecord.DefaultListEntry["CHANNEL_ID"] = new CPUIntField { FieldName = "CHANNEL_ID" };
            return doc;
        }

        private static Codeplug PackSample(CPLayout_Standard standard = CPLayout_Standard.V3, int zoneHeaderDataSize = 0)
        {
            Codeplug codeplug = BuildCodeplug(standard, zoneHeaderDataSize);
            CPDocument doc = BuildDocument(codeplug);
            ICPRecord radio = doc["RADIO"].AppendOneDefaultRecord();
            // 513 is 0x0201, which fits the 16-bit CHANNEL_NUM. 9 fits the 4-bit POWER, whose
            // largest value is 15.
            radio["CHANNEL_NUM"].CPValue = 513UL;
            radio["POWER"].CPValue = 9UL;
            radio["SCAN"].CPValue = true;
            radio["ALIAS"].CPValue = "R1";
            radio["PIN"].CPValue = "123";
            ICPRecord zone = doc["ZONE"].AppendOneDefaultRecord();
            foreach (ulong channel in new ulong[] { 11, 12, 13, 14, 15 })
            {
                zone.AppendOneDefaultListEntry()["CHANNEL_ID"].CPValue = channel;
            }

            // The CRC-16 generator supplies each item's checksum, which the unpacker later checks.
            new Packer(new BL.Compile.Core.Crc16Generator(), doc, new NoContext(), true, true, null).PackCPDoc2PBA(codeplug, null);
            return codeplug;
        }

        [Fact]
        public void CPDocumentPackedToIshItemsUnpacksToTheSameValues()
        {
            Codeplug codeplug = PackSample();

            byte[] image = codeplug.Partitions[0].Image.ToArray();
            // item RADIO 0: big-endian type and id, then the composite indicator.
            Assert.Equal(new byte[] { 0x01, 0x01, 0x00, 0x00 }, image.Take(4));
            // By the item format RebuildImage reads, bytes 4–5 hold the length, so byte 6 is the
            // first byte after the header.
            Assert.Equal(0, image[6]);

            // A fresh document built from the same codeplug starts with no records, so every value
            // checked below comes from the image.
            ICPDocument unpacked = new Unpacker(BuildDocument(codeplug), new NoContext(), CPLayout_Standard.V3, true, true, null)
                .ExportCPDocument(codeplug);

            ICPRecord radio = unpacked["RADIO"][0];
            Assert.Equal(513UL, radio["CHANNEL_NUM"].CPValue);
            Assert.Equal(9UL, radio["POWER"].CPValue);
            Assert.Equal(true, radio["SCAN"].CPValue);
            Assert.Equal("R1", radio["ALIAS"].CPValue);
            Assert.Equal("123", radio["PIN"].CPValue);
            // two entries came from the list header item, the others from two chained listlets.
            Assert.Equal(new ulong[] { 11, 12, 13, 14, 15 }, unpacked["ZONE"][0].CPListEntries.Select(e => (ulong)e["CHANNEL_ID"].CPValue));
        }

        [Fact]
        public void ItemsOfABlockTypeTheDocumentLacksAreSkippedOnUnpack()
        {
            Codeplug codeplug = PackSample();
            CPDocument doc = BuildDocument(codeplug);
            // With ZONE gone from the document, the unpacker passes over the ZONE items instead of
            // failing, and ZONE is absent from the result.
            doc.RemoveItem("ZONE");

            ICPDocument unpacked = new Unpacker(doc, new NoContext(), CPLayout_Standard.V3, true, true, null)
                .ExportCPDocument(codeplug);

            Assert.Equal("R1", unpacked["RADIO"][0]["ALIAS"].CPValue);
            Assert.Null(unpacked["ZONE"]);
        }

        [Fact]
        public void ItemWithAWrongChecksumIsRejected()
        {
            Codeplug codeplug = PackSample();
            // Byte 8 lies inside RADIO's data, which starts at byte 6, so that item's stored CRC
            // no longer matches. Type 257 in the message is 0x0101.
            codeplug.Partitions[0].Image.GetBuffer()[8] ^= 0xFF;

            var unpacker = new Unpacker(BuildDocument(codeplug), new NoContext(), CPLayout_Standard.V3, true, true, null);

            var error = Assert.Throws<PackUnpackException>(() => unpacker.ExportCPDocument(codeplug));
            Assert.Contains("Invalid CRC on type: 257", error.Message);
        }

        /// <summary>
        /// Rebuilds the image item by item (big-endian type, id, length, data, CRC) through
        /// change, which may alter an item's data or put items before it.
        /// </summary>
        private static void RebuildImage(Codeplug codeplug, Func<int, byte[], IEnumerable<(int Type, byte[] Data)>> change)
        {
            byte[] image = codeplug.Partitions[0].Image.ToArray();
            var rebuilt = new List<byte>();
            for (int pos = 0; pos < image.Length;)
            {
                // The type is in bytes 0–1 and the length in bytes 4–5. The length counts the data
                // plus the 2-byte CRC, hence Take(length - 2) and the step of 6 + length.
                int type = (image[pos] << 8) | image[pos + 1];
                int length = (image[pos + 4] << 8) | image[pos + 5];
                byte[] data = image.Skip(pos + 6).Take(length - 2).ToArray();
                foreach (var item in change(type, data))
                {
                    // Each emitted item gets a new CRC over its new data, so the altered items
                    // still pass the checksum.
                    short crc = new BL.Compile.Core.Crc16Generator().Compute(item.Data, 0, item.Data.Length);
                    // An emitted item reuses the id bytes of the source item it came from. The
                    // length is recomputed, so the inserted 2-byte item gets a length of 4.
                    rebuilt.AddRange(new byte[] { (byte)(item.Type >> 8), (byte)item.Type, image[pos + 2], image[pos + 3], (byte)((item.Data.Length + 2) >> 8), (byte)(item.Data.Length + 2) });
                    rebuilt.AddRange(item.Data);
                    rebuilt.AddRange(new byte[] { (byte)(crc >> 8), (byte)crc });
                }
                pos += 6 + length;
            }
            // The rebuilt bytes replace the partition's image, so the unpacker reads only the
            // changed items.
            codeplug.Partitions[0].Image = new ByteBufferStream(rebuilt.ToArray());
        }

        /// <summary>
        /// An item of a type with no layout before RADIO, and spare bytes after the entries of
        /// the ZONE list header, are both skipped: the items after them still unpack.
        /// </summary>
        [Fact]
        public void UnknownItemAndSpareListHeaderBytesAreSkipped()
        {
            Codeplug codeplug = PackSample();
            // Before RADIO goes an item of type 0x0999, which has no layout, and the ZONE header's
            // data grows by four zero bytes.
            RebuildImage(codeplug, (type, data) =>
                type == 0x0101 ? new[] { (0x0999, new byte[] { 0x00, 0x07 }), (type, data) }
                : type == 0x0105 ? new[] { (type, data.Concat(new byte[4]).ToArray()) }
                : new[] { (type, data) });

            ICPDocument unpacked = new Unpacker(BuildDocument(codeplug), new NoContext(), CPLayout_Standard.V3, true, true, null)
                .ExportCPDocument(codeplug);

            Assert.Equal("123", unpacked["RADIO"][0]["PIN"].CPValue);
            Assert.Equal(new ulong[] { 11, 12, 13, 14, 15 }, unpacked["ZONE"][0].CPListEntries.Select(e => (ulong)e["CHANNEL_ID"].CPValue));
        }

        /// <summary>
        /// A 2.0 ZONE list header with a 4-byte data area that holds no fields: the area is
        /// skipped, so the listlets after it still unpack.
        /// </summary>
        [Fact]
        public void V2ListHeaderDataAreaWithoutFieldsIsSkipped()
        {
            // The same 4-byte header data size and the 2.0 standard are used for packing and for
            // the unpacker below.
            Codeplug codeplug = PackSample(CPLayout_Standard.StandardV2, 4);

            ICPDocument unpacked = new Unpacker(BuildDocument(codeplug), new NoContext(), CPLayout_Standard.StandardV2, true, true, null)
                .ExportCPDocument(codeplug);

            Assert.Equal(new ulong[] { 11, 12, 13, 14, 15 }, unpacked["ZONE"][0].CPListEntries.Select(e => (ulong)e["CHANNEL_ID"].CPValue));
        }

        [Fact]
        public void APackedImageConvertsToItemsAndACutOneIsRejected()
        {
            byte[] image = PackSample().Partitions[0].Image.ToArray();
            var converter = new BL.Compile.Service.CodeplugFormatConverter();

            // Four items come back: RADIO, the ZONE header and its two listlets.
            var items = converter.Convert(new Dictionary<int, MemoryStream> { { 1, new MemoryStream(image) } }, true);
            Assert.Equal(4, items.Count);
            // Dropping the last byte cuts off the final item's CRC, and the converter throws
            // instead of returning a short item.
            Assert.Throws<IOException>(() => converter.Convert(new Dictionary<int, MemoryStream> { { 1, new MemoryStream(image, 0, image.Length - 1) } }, true));
        }

        [Fact]
        public void ALookAheadCountsFromTheNextIdToBeHandedOut()
        {
            var tracker = new IshTypeIdTracker();
            var radio = new CompositeType("RADIO", 0x0101, true);
            // The three GetNextId calls below hand out 10, 11 and 12, so the next id is 13. A
            // look-ahead of 2 from there gives 15.
            tracker.Add(radio, 10);
            tracker.GetNextId(radio);
            tracker.GetNextId(radio);
            tracker.GetNextId(radio);

            Assert.Equal(15, tracker.PeekNextId(radio, 2));
        }

        /// <summary>
        /// A password field of all 0xFF bytes at offset 2, read with the reader still at 0.
        /// </summary>
        [Fact]
        public void AnAllFFPasswordFieldUnpacksToTheMarker()
        {
            // The field takes bytes 2–5, and '\0' is its pad character.
            var layout = new PasswordFieldLayout("PASSWORD", StringEncoding.Ascii, 2, FieldJustification.LsbJustified, 4, '\0');
            var reader = new ByteBufferStreamReader(new ByteBufferStream(new byte[] { 0x31, 0x32, 0xFF, 0xFF, 0xFF, 0xFF }), true);
            var fields = new BL.Compile.Core.Ish.Collections.FieldCollection();

            // The layout reads from its own offset of 2 while the reader is still at 0, so the two
            // leading bytes are outside the field. Four 0xFF bytes give the marker instead of
            // characters.
            layout.Unpack(reader, fields, 0);

            Assert.Equal("\u2205", ((BL.Compile.Core.Ish.Fields.StringField)fields[0]).Value);
        }
    }
}
