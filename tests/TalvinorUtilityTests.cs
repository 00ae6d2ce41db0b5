using System.Collections.Generic;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Xunit;

namespace Tests
{
    public class TalvinorUtilityTests
    {
        /// <summary>
        /// A personality type (CP_PERSTYPE key) is in a flag set of channel types only when one of
        /// the set's bits maps to that key; the constraints' IsInChannel checks rest on this.
        /// </summary>
        [Fact]
        public void ChannelTypeFlagSetMatchesOnlyItsPersonalityTypes()
        {
            var conventional = ChannelTypes.AnalogConv | ChannelTypes.DigitalConv;

            Assert.True(CP_PERSTYPE_Lov.DGTLCONV6PT25.Key.IsApplicable(conventional));
            Assert.False(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key.IsApplicable(conventional));
        }

        /// <summary>
        /// An EMEA model with the CB zone keeps one zone and 80 channels for the CB zone, so the
        /// editable zone capacity is one less than the radio's zone maximum.
        /// </summary>
        [Fact]
        public void ZoneCapacityOfAnEmeaCbZoneModelLeavesOutTheReservedCbZone()
        {
            var doc = NewDocument();
            var radios = AddSet(doc.Root, "Radios");
            foreach (var (name, max) in new[] { ("FD_MAXZNCHQTY", 250), ("FD_MAXCONVPERQTY", 1000) })
            {
                var field = new BLIntegerField { Name = name };
                field.SetFieldRange(new[] { new[] { 0, 5000 } }, 1);
                AddField(radios, field, max);
            }
            radios.AppendRecordsWoChildSet(1);
            var configs = AddSet(doc.Root, "Configs");
            var model = AddSet(configs, "VirtualRadioModel");
            AddField(model, ListField("RS_RGNID", RS_RGNID_Lov.EMEA.Key), RS_RGNID_Lov.EMEA.Key);
            AddField(model, new BLBoolField { Name = "IsSubModelCBZone" }, true);
            AddSet(configs, "ZoneItems");
            var config = configs.AppendRecordWiChildSet();
            ((BLRecSet)config.GetChild("VirtualRadioModel")).AppendRecordsWoChildSet(1);

            Assert.Equal((249, 920), DeviceRelatedUtil.GetZoneChannelCapacity(config.GetChild("ZoneItems")));
        }

        /// <summary>
        /// A Capacity Plus telemetry item whose one-touch zone item is not prepended but selects
        /// no record falls back to the Capacity Plus calls in both contact utilities.
        /// </summary>
        [Fact]
        public void TelemetryItemWithoutSelectedZoneItemRefersToCapacityPlusCalls()
        {
            var doc = NewDocument();
            var items = AddSet(doc.Root, "TelemetryListItems");
            AddField(items, ListField("TEL_MODETYPE", TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key), TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key);
            AddField(items, ListField("TEL_HEADER", TEL_HEADER_Lov.TLMTRYBUTTON1.Key), TEL_HEADER_Lov.TLMTRYBUTTON1.Key);
            AddField(items, new BLRefField { Name = "TEL_OTTRPIT" }, string.Empty);
            AddField(items, new BLRefField { Name = "TEL_DUCLITEM" }, string.Empty);
            items.AppendRecordsWoChildSet(1);
            var call = (IRefField)items[0]["TEL_DUCLITEM"];
            // The zone item it names is not in the document, so no record is selected.
            ((IRefField)items[0]["TEL_OTTRPIT"]).Value = "0d9f5b3e-8c1a-4f7e-9a2b-6c3d4e5f6a7b";

            Assert.Equal("CapacityPlusCalls", PCRContactsUtility.GetRefferedCallSetName(call.Name, call));
            Assert.Equal("CapacityPlusCalls", new PcrContactsUtility().GetRefferedCallSetName(call));
        }

        private static BLListField ListField(string name, string choice)
        {
            return new BLListField
            {
                Name = name,
                ValueChoiceMap = new List<KeyValuePair<int, ValueChoiceInfo>> { new KeyValuePair<int, ValueChoiceInfo>(0, new ValueChoiceInfo { Name = choice, Visibility = true }) }
            };
        }

        private static BLDocument NewDocument()
        {
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            return doc;
        }

        private static BLRecSet AddSet(ISet parent, string name)
        {
            var set = new BLRecSet(name, 0, 1) { ResideProductFamily = ProductFamily.PCR };
            parent.AddChild(set);
            return set;
        }

        private static void AddField<TV>(BLRecSet set, BLField<TV> field, TV defaultValue) where TV : System.IComparable<TV>
        {
            field.ResideProductFamily = ProductFamily.PCR;
            field.PackUsedProductFamily = ProductFamily.PCR;
            set.AddChild(field);
            field.Default = defaultValue;
        }
    }
}
