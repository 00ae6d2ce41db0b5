/*
 * Tests of the BL document model on a small configuration document that NewChannelsDocument
 * builds: one set, TestPowerChannels, of two records, each holding a Power and a MaxPower integer
 * field. Each test makes its own DocumentFactory and builds the document in construct mode. Most
 * tests then switch it to edit mode with BeginEditDocument before checking validation, undo,
 * record appending, UUID lookup or cloning. TestPowerChannels_Internal is attached only when
 * attachConstraints is true, and it compares a record's Power with the MaxPower beside it. That
 * path also replaces the RFHandlerFactory on the shared ConstraintMapManager.Instance, which other
 * tests in the same process then see.
 */
using BL.Core;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A constraint class for BLCoreTests' channel set: a channel's power may not exceed its
    /// maximum.
    /// </summary>
    [ConstraintSettingClass("TestPowerChannels", ConstraintLevel.Internal)]
    public static class TestPowerChannels_Internal
    {
        [HostNode("Valid", "Power")]
        public static bool ConPowerValid(INode self)
        {
            // The rule is hosted on Power, so self is that field, and GetSiblingNotNull reads
            // MaxPower from the same record.
            var power = (IIntegerField)self;
            // The check is strict: equal values pass. The defaults 5 and 8 pass, while 5 against a
            // MaxPower of 4 fails.
            if (power.Value > power.GetSiblingNotNull<IIntegerField>("MaxPower").Value)
            {
                // The error code recorded here is what the third test reads back through
                // InvalidError.MsgCode.
                self.SendInvalidError(CPSErrorCodes.VALUE_IS_INVALID);
                return false;
            }
            return true;
        }
    }

    public class BLCoreTests
    {
        /// <summary>
        /// A configuration document with one set of two channels, each with a Power (default 5)
        /// and a MaxPower (default 8) field in 0..10, left in construct mode.
        /// </summary>
        internal static BLDocument NewChannelsDocument(DocumentFactory factory, out BLRecSet channels, bool attachConstraints = false)
        {
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            // Fields and sets can be added only while the document is in construct mode, and the
            // tests enter edit mode afterwards.
            factory.BeginConstructDocument(doc);

            // The set name matches the ConstraintSettingClass name above. The test on appending
            // shows 8 to be the record maximum: with 3 records, adding 6 more is refused.
            channels = new BLRecSet("TestPowerChannels", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(channels);
            // Both fields are added before the records are appended at the end of this method.
            var power = AddIntegerField(channels, "Power", 5);
            AddIntegerField(channels, "MaxPower", 8);
            if (attachConstraints)
            {
                // This replaces the handler factory on a process-wide singleton before the field
                // is attached.
                ConstraintMapManager.Instance.RFHandlerFactory = new TestRFHandlerFactory();
                // Only Power is attached. The rule reads MaxPower, and the third test shows that a
                // change to MaxPower alone reruns it.
                new AttachDepUtility(PACType.Special).AttachField(power);
            }
            channels.AppendRecordsWoChildSet(2);
            return doc;
        }

        private static BLIntegerField AddIntegerField(BLRecSet set, string name, int defaultValue)
        {
            var field = new BLIntegerField { Name = name, ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            // Both fields accept 0 to 10, so the 20 set in the first test is out of range.
            field.SetFieldRange(new[] { new[] { 0, 10 } }, 1);
            set.AddChild(field);
            // The default is set after the field joins the set, and records appended later take it
            // (5 for Power, 8 for MaxPower).
            field.Default = defaultValue;
            return field;
        }

        [Fact]
        public void ValidateAllNodesReportsTheFieldOutOfItsRange()
        {
            var factory = new DocumentFactory();
            var doc = NewChannelsDocument(factory, out var channels);
            var power = (IIntegerField)channels[1]["Power"];
            power.Value = 20;

            // Entering edit mode validates the nodes. The value 20, written while still in
            // construct mode, is reported only at this point.
            factory.BeginEditDocument(doc);

            Assert.Equal(new INode[] { power }, doc.GetInvalidNodeList());
            Assert.Equal(CPSErrorCodes.VALUE_IS_OUT_OF_RANGE, power.InvalidError.MsgCode);
        }

        [Fact]
        public void AValueSetThroughTheDocumentIsReadBackAndUndone()
        {
            var factory = new DocumentFactory();
            var doc = NewChannelsDocument(factory, out _);
            factory.BeginEditDocument(doc);
            IRecord channel = doc.Root.SetsCollection["TestPowerChannels"][0];

            // The begin and end calls group the change into one action, which is what Undo
            // reverts. Undo returns the changed node and restores the default 5.
            doc.BeginAction();
            ((IIntegerField)channel["Power"]).Value = 7;
            doc.EndAction();

            // Reading the value back through the root's SetsCollection by name reaches the same
            // record as the channel variable.
            Assert.Equal(7, ((IIntegerField)doc.Root.SetsCollection["TestPowerChannels"][0]["Power"]).Value);
            Assert.True(doc.IsDocumentDirty());
            Assert.Same(channel["Power"], doc.Undo());
            Assert.Equal(5, ((IIntegerField)channel["Power"]).Value);
        }

        [Fact]
        public void AnAttachedConstraintRunsAgainWhenAValueItReadChanges()
        {
            var factory = new DocumentFactory();
            var doc = NewChannelsDocument(factory, out var channels, attachConstraints: true);
            factory.BeginEditDocument(doc);
            // Before the change, Power 5 against MaxPower 8 passes, so nothing is invalid.
            Assert.Empty(doc.GetInvalidNodeList());

            ((IIntegerField)channels[0]["MaxPower"]).Value = 4;

            // Power is the node reported, not MaxPower, because the rule is hosted on Power.
            Assert.Equal(new INode[] { channels[0]["Power"] }, doc.GetInvalidNodeList());
            Assert.Equal(CPSErrorCodes.VALUE_IS_INVALID, channels[0]["Power"].InvalidError.MsgCode);
        }

        [Fact]
        public void ARecordAddedInEditModeTakesTheDefaultsAndTheSetRefusesRecordsPastItsMaximum()
        {
            var factory = new DocumentFactory();
            var doc = NewChannelsDocument(factory, out var channels);
            factory.BeginEditDocument(doc);

            // An append in edit mode fills the new record's fields from their defaults.
            IRecord added = channels.AppendRecordWiChildSet();

            Assert.Equal(new[] { 5, 8 }, new[] { ((IIntegerField)added["Power"]).Value, ((IIntegerField)added["MaxPower"]).Value });
            // Three records exist, and 3 + 6 = 9 is more than the maximum of 8.
            Assert.False(channels.CanAppendRecords(6));
            // The refused append throws, and the later count of 3 shows that no part of the batch
            // was added.
            var refused = Assert.Throws<LegacyCommonException>(() => channels.AppendRecordsWiChildSet(6));
            Assert.Equal((int)CommonErrorCode.CS_InsertRecordNumberError, refused.ErrorCode);
            Assert.Equal(3, channels.TotalNum);
        }

        [Fact]
        public void ARecordWhoseUuidChangedIsFoundUnderTheNewUuidOnly()
        {
            var factory = new DocumentFactory();
            NewChannelsDocument(factory, out var channels);
            string oldUuid = System.Guid.NewGuid().ToString();
            string newUuid = System.Guid.NewGuid().ToString();
            // The set's GetRecord finds a record by its UUID. After the second SetUuid, only the
            // new value finds it.
            channels[0].SetUuid(oldUuid);
            Assert.Same(channels[0], channels.GetRecord(oldUuid));

            channels[0].SetUuid(newUuid);

            Assert.Null(channels.GetRecord(oldUuid));
            Assert.Same(channels[0], channels.GetRecord(newUuid));
        }

        [Fact]
        public void ACloneOfADocumentKeepsItsValuesApartFromTheSource()
        {
            var factory = new DocumentFactory();
            var doc = NewChannelsDocument(factory, out var channels);
            factory.BeginEditDocument(doc);

            // The clone keeps the source's edit mode. Setting record 1 of the clone to 6 leaves
            // record 1 of the source at 5.
            IBLDocument clone = factory.CloneDocument(doc);
            var clonedPower = (IIntegerField)clone.Root.SetsCollection["TestPowerChannels"][1]["Power"];
            clonedPower.Value = 6;

            Assert.True(clone.IsEditMode);
            Assert.Equal(6, clonedPower.Value);
            Assert.Equal(5, ((IIntegerField)channels[1]["Power"]).Value);
        }
    }
}
