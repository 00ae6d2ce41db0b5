/*
 * Tests HandlerForImport, which gathers data from a configuration's sync records: option counts
 * for the configuration's product family, with children counted through the parents that refer to
 * them, and sync data of each type keyed by record, including records whose value is missing.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Xunit;

namespace Tests
{
    public class RadioSyncAlgorithmTests
    {
        /// <summary>
        /// Wraps a PCR feature code as an option item of the given family, named by the code's enum
        /// name.
        /// </summary>
        private static OptionDesItem Option(PCR_CFSFeatureCode code, ProductFamily family)
        {
            return new OptionDesItem(code.ToString(), new PCR_OptionIDDefinition(code), family);
        }

        [Fact]
        public void OptionsOfRecordsAndTheirChildrenAreCountedForTheConfigurationFamily()
        {
            // A child record is skipped at the top level and counted through its parent.
            var child = new SyncDataSourceOfRecord { Uuid = Guid.NewGuid(), IsSkipForHOption = true, HOptionData = new OptionsCollection() };
            child.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION, ProductFamily.PCR));

            // The parent lists the child's Uuid, which is how the child's options join the count.
            var parent = new SyncDataSourceOfRecord
            {
                Uuid = Guid.NewGuid(),
                HOptionData = new OptionsCollection(),
                HoptionReferChildUuids = new List<Guid> { child.Uuid }
            };
            parent.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION, ProductFamily.PCR));
            // An APX option in a PCR configuration; it does not appear in the result.
            parent.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.CFS_INTERIM_CHANNEL_SPACING, ProductFamily.APX));

            var skipped = new SyncDataSourceOfRecord { Uuid = Guid.NewGuid(), IsSkipForHOption = true, HOptionData = new OptionsCollection() };
            // A skipped record that no parent refers to, so its App_NpSpac option is not counted.
            skipped.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.App_NpSpac, ProductFamily.PCR));

            var handler = new HandlerForImport(new Dictionary<Guid, SyncDataSourceOfRecord> { { parent.Uuid, parent }, { child.Uuid, child }, { skipped.Uuid, skipped } }, ProductFamily.PCR);

            // Keys are feature codes as int; values are how many times each was found.
            Dictionary<int, int> options = handler.GetConfigurationOptionFromRecords();

            // Brownout protection counts 2: once in the parent's own list and once through the
            // child, while the skipped child adds nothing at the top level; the APX option and the
            // unreferenced skipped record's option are left out, so one entry remains.
            Assert.Equal(new Dictionary<int, int> { { (int)PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION, 2 } }, options);
            // The skip flag does not drop records here: all three are returned.
            Assert.Equal(3, handler.GetAllSyncRecordsOfConfiguraiton().Count);
        }

        [Fact]
        public void EveryRecordOfASyncDataTypeIsKeptInTheConfigurationData()
        {
            // Two records of one configuration each name a WoC config file and a CA certificate.
            SyncDataSourceOfRecord Record(string file, string certificate) => new SyncDataSourceOfRecord
            {
                Uuid = Guid.NewGuid(),
                BLLSyncData = new Dictionary<SyncDataTypes, List<SyncData_FieldItem>>
                {
                    { SyncDataTypes.WoCConfigFileData, new List<SyncData_FieldItem> { new SyncData_FieldItem("FILE", file) } },
                    { SyncDataTypes.CACertificatesData, new List<SyncData_FieldItem> { new SyncData_FieldItem("IDS", new List<SyncData_FieldItem> {
                        new SyncData_FieldItem("ID", new List<SyncData_FieldItem> { new SyncData_FieldItem("CERT", certificate) }) }) } }
                }
            };
            var first = Record("a.json", "ca-1");
            var second = Record("b.json", "ca-2");

            // Both records belong to one configuration, so each type's result must hold both,
            // keyed by record Uuid.
            var data = new HandlerForImport(new Dictionary<Guid, SyncDataSourceOfRecord> { { first.Uuid, first }, { second.Uuid, second } }, ProductFamily.PCR)
                .GetConfigurationSyncDataFromRecords();

            // WoCConfigFileData in the records comes out under WoCConfigFile, as a list of file
            // names per record.
            var files = (Dictionary<Guid, List<string>>)data[SyncDataTypes.WoCConfigFile];
            Assert.Equal(new[] { "a.json" }, files[first.Uuid]);
            Assert.Equal(new[] { "b.json" }, files[second.Uuid]);
            // The nested IDS, ID and CERT items flatten to each record's list of certificate
            // texts.
            var certificates = (Dictionary<Guid, List<string>>)data[SyncDataTypes.CACertificatesData];
            Assert.Equal(new[] { "ca-1" }, certificates[first.Uuid]);
            Assert.Equal(new[] { "ca-2" }, certificates[second.Uuid]);
        }

        [Fact]
        public void ATextToSpeechRecordWithoutAPhraseIdIsMergedWithoutOne()
        {
            var record = new SyncDataSourceOfRecord
            {
                Uuid = Guid.NewGuid(),
                BLLSyncData = new Dictionary<SyncDataTypes, List<SyncData_FieldItem>>
                {
                    { SyncDataTypes.TextToSpeechData, new List<SyncData_FieldItem> { new SyncData_FieldItem("PHRASE", null) } }
                }
            };

            var data = new HandlerForImport(new Dictionary<Guid, SyncDataSourceOfRecord> { { record.Uuid, record } }, ProductFamily.PCR)
                .GetConfigurationSyncDataFromRecords();

            // The indexer would throw if the record were dropped, so a null value here shows the
            // record is kept with no phrase.
            Assert.Null(((Dictionary<Guid, string>)data[SyncDataTypes.TextToSpeechData])[record.Uuid]);
        }
    }
}
