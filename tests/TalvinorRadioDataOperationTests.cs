/*
 * Exercises the TALVINOR ConvertEM2BLElementCreater, which resolves converters and record sync
 * handlers from the names in sync maps. The first two tests use the CE_FeatureOption converter:
 * one status maps to a list key stored under the map's child item name, and a status with no key
 * throws. The last test builds a one-record PCR document and checks that the record sync handler
 * emits only the map items whose DataUsage matches the usage asked for.
 */
using System.Collections.Generic;
using BL.Core;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    public class TalvinorRadioDataOperationTests
    {
        /// <summary>
        /// The converter is picked by the name "CE_FeatureOption"; the single child name
        /// "CFS_FEATURE" becomes the key of the dictionary it returns.
        /// </summary>
        private static IConvertEM2BLElementExecuter FeatureOptionConverter()
        {
            var map = new MapOfSyncItem { BL2EMConverter = "CE_FeatureOption", ChildItemNames = new List<string> { "CFS_FEATURE" } };
            return new TALVINOR.RadioDataOperation.ConvertEM2BLElementCreater().CreateFieldValueConverter(map);
        }

        [Fact]
        public void TalvinorCreaterFindsItsFeatureOptionConverterAndGivesTheListKeyOfAnOptionStatus()
        {
            IConvertEM2BLElementExecuter converter = FeatureOptionConverter();
            // The other two arguments are null, so this conversion needs only the status.
            Dictionary<string, object> result = converter.ConvertFromEM2BL(OptionStatusEnum.Free, null, null);

            Assert.IsType<TALVINOR.RadioDataOperation.CE_FeatureOption>(converter);
            Assert.Equal("FREE", result["CFS_FEATURE"]);
        }

        [Fact]
        public void AnOptionStatusWithoutAListKeyIsRejected()
        {
            // Paid has no list key, so conversion fails with UnknownParameter as the error code.
            var error = Assert.Throws<LegacyCommonException>(() => FeatureOptionConverter().ConvertFromEM2BL(OptionStatusEnum.Paid, null, null));

            Assert.Equal((int)CommonErrorCode.UnknownParameter, error.ErrorCode);
        }

        [Fact]
        public void RecordSyncHandlerGivesTheMappedFieldsOfTheDataUsageAskedFor()
        {
            var factory = new DocumentFactory();
            // Test mode is set before BeginConstructDocument starts building the document.
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            var channels = new BLRecSet("TestPowerChannels", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(channels);
            var power = new BLIntegerField { Name = "Power", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            // The range 0..10 with step 1 admits the default of 5 that is set next.
            power.SetFieldRange(new[] { new[] { 0, 10 } }, 1);
            channels.AddChild(power);
            power.Default = 5;
            // The record is appended only after Default is set, so its Power field starts at 5.
            channels.AppendRecordsWoChildSet(1);

            var map = new MapOfOneTypeOfRecset { BLRecSetName = "TestPowerChannels", RecordSyncHandler = "Default_RecordSyncHandler" };
            // Both items map the same Power field; only this one has DataUsage.Read, so asking for
            // Read yields exactly one item.
            map.ItemsList.Add(new MapOfSyncItem { PropertyInfoName = "TxPower", EmType = SyncDataTypes.RECORD, DataUsage = DataUsage.Read, ChildItemNames = new List<string> { "Power" }, BL2EMConverter = "CE_Int2Str" });
            map.ItemsList.Add(new MapOfSyncItem { PropertyInfoName = "CommitOnly", EmType = SyncDataTypes.RECORD, DataUsage = DataUsage.WhileCommit, ChildItemNames = new List<string> { "Power" }, BL2EMConverter = "CE_Int2Str" });
            var creater = new TALVINOR.RadioDataOperation.ConvertEM2BLElementCreater();
            IRecord record = channels[0];

            SyncData_Record result = creater.CreateRecordSyncHandler(map).GenerateSyncDataFromBLRecord(record, DataUsage.Read, creater, null);

            Assert.Equal(record.UUID, result.BLRecordUuid);
            SyncData_FieldItem item = Assert.Single(result.Get_SyncFieldsAndValue()[SyncDataTypes.RECORD]);
            Assert.Equal("TxPower", item.FieldID);
            // CE_Int2Str turns the integer 5 into the string "5".
            Assert.Equal("5", item.FieldValue);
        }
    }
}
