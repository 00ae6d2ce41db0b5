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

            var parent = new SyncDataSourceOfRecord
            {
                Uuid = Guid.NewGuid(),
                HOptionData = new OptionsCollection(),
                HoptionReferChildUuids = new List<Guid> { child.Uuid }
            };
            parent.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION, ProductFamily.PCR));
            parent.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.CFS_INTERIM_CHANNEL_SPACING, ProductFamily.APX));

            var skipped = new SyncDataSourceOfRecord { Uuid = Guid.NewGuid(), IsSkipForHOption = true, HOptionData = new OptionsCollection() };
            skipped.HOptionData.OptionsList.Add(Option(PCR_CFSFeatureCode.App_NpSpac, ProductFamily.PCR));

            var handler = new HandlerForImport(new Dictionary<Guid, SyncDataSourceOfRecord> { { parent.Uuid, parent }, { child.Uuid, child }, { skipped.Uuid, skipped } }, ProductFamily.PCR);

            Dictionary<int, int> options = handler.GetConfigurationOptionFromRecords();

            Assert.Equal(new Dictionary<int, int> { { (int)PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION, 2 } }, options);
            Assert.Equal(3, handler.GetAllSyncRecordsOfConfiguraiton().Count);
        }
    }
}
