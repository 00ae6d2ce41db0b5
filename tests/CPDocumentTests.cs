/*
 * Builds a small codeplug document with one ZONE block type and checks four things: how records
 * and list entries are copied from the block's defaults, how a record is named after a removal,
 * how a visitor finds a block type by field name, and that a record refuses a field name it
 * already has.
 */
using BL.Compile.Definitions.CPElement;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitors;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    public class CPDocumentTests
    {
        /// <summary>
        /// A minimal layout in which only the name is set and the size is always 0.
        /// </summary>
        private class BlockLayout : ILayout
        {
            public string Name { get; set; }

            public int Size => 0;
        }

        /// <summary>
        /// One list block type "ZONE": its default record holds ZONE_NAME, its default list entry
        /// CHANNEL_ID.
        /// </summary>
        private static CPDocument BuildZoneDocument()
        {
            var doc = new CPDocument(ProductFamily.ASTRO25, "01.02.03");
            var zone = new CPBlockType(new BlockLayout { Name = "ZONE" }, 0x0105) { Name = "ZONE", FullName = "ZONE" };
            doc["ZONE"] = zone;
            zone.DefaultRecord["ZONE_NAME"] = new CPStringField { FieldName = "ZONE_NAME" };
            // The list entry's field sits under the default record's default entry, so entries
            // appended to any record start from it.
            zone.DefaultRecord.DefaultListEntry["CHANNEL_ID"] = new CPIntField { FieldName = "CHANNEL_ID" };
            return doc;
        }

        [Fact]
        public void RecordsAndEntriesAreCopiedFromTheDefaultsAndFieldsReadBack()
        {
            CPDocument doc = BuildZoneDocument();

            ICPRecord record = doc["ZONE"].AppendOneDefaultRecord();
            record["ZONE_NAME"].CPValue = "Zone 1";
            ICPListEntry entry = record.AppendOneDefaultListEntry();
            entry["CHANNEL_ID"].CPValue = "12";

            Assert.Equal("ZONE[0]", record.Name);
            Assert.Equal("Zone 1", ((ICPStringField)doc["ZONE"][0]["ZONE_NAME"]).Value);
            Assert.Equal(12, ((ICPIntField)doc["ZONE"][0].CPListEntries[0]["CHANNEL_ID"]).IntValue);
            // Editing the copy leaves the default record's field without a value, so appended
            // records do not share field objects with the default.
            Assert.Null(doc["ZONE"].DefaultRecord["ZONE_NAME"].CPValue);

            // Only the default containers are indexed by field name.
            Assert.Same(doc["ZONE"].DefaultRecord, Assert.Single(doc.GetFieldContainer("ZONE_NAME")));
        }

        [Fact]
        public void RecordAppendedAfterARemovalTakesAFreeName()
        {
            CPDocument doc = BuildZoneDocument();
            ICPBlockType zone = doc["ZONE"];
            // This creates ZONE[0] to ZONE[2]. Deleting index 0 leaves ZONE[1] and ZONE[2], so
            // naming by count would repeat ZONE[2]. The new record gets ZONE[3], and the count
            // returns to 3.
            zone.AppendDefaultRecords(3);
            zone.DelCPRecord(0);

            ICPRecord record = zone.AppendOneDefaultRecord();

            Assert.Equal("ZONE[3]", record.Name);
            Assert.Equal(3, zone.CpRecordsCount);
        }

        [Fact]
        public void BlockTypeIsFoundByAFieldOfItsDefaultListEntry()
        {
            CPDocument doc = BuildZoneDocument();

            // The visitor is disposable, so the search runs inside a using block.
            using (var visitor = new FindCPBlockTypeDescriptorVisitor("CHANNEL_ID"))
            {
                doc.Accept(visitor, null);

                // Matching a field of the default list entry yields the ZONE block type with
                // IsListEntry set.
                CPRecordDescriptor found = Assert.Single(visitor.CPRecordDescriptorList);
                Assert.Equal("ZONE", found.BlockType.Name);
                Assert.True(found.IsListEntry);
            }
        }

        [Fact]
        public void FieldNameAddedTwiceToARecordThrows()
        {
            CPDocument doc = BuildZoneDocument();

            // ZONE_NAME already sits on the default record, so assigning another field under that
            // name throws.
            Assert.Throws<LegacyCommonException>(() => doc["ZONE"].DefaultRecord["ZONE_NAME"] = new CPStringField { FieldName = "ZONE_NAME" });
        }
    }
}
