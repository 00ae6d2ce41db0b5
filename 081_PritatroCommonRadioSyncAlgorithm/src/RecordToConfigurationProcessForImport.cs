/*
 * Builds a configuration's sync data source for import. First it takes the configuration Uuid from
 * the first Record child node. Then, if ConfigurationExt holds sync records, HandlerForImport
 * turns them into sync data and an option list, which are stored in OSyncDataSource together with
 * the two version stamps copied from ConfigurationExt.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.Common.RadioSyncAlgorithm
{
    /// <summary>
    /// Record To Configuration Process
    /// </summary>
    public static class RecordToConfigurationProcessForImport
    {
        /// <summary>
        /// Fill SyncDatasource Of Configuration
        /// </summary>
        /// <param name="configuration"></param>
        public static void FillSyncDatasourceOfConfiguration(Configuration configuration)
        {
            // A null configuration is ignored and nothing is set.
            if (configuration != null)
            {
                //Fill Configuration UUID from Record
                FillConfigurationUuid(configuration);

                // Without sync records, OSyncDataSource keeps its current value.
                var syncRecords = configuration.ConfigurationExt.SyncRecords;
                if (syncRecords != null)
                {
                    var handler = new RecordToConfigurationHandler.HandlerForImport(syncRecords, configuration.ProductFamily);

                    // The version stamps are copied unchanged from ConfigurationExt next to the
                    // data built from the records.
                    var oSyncDataSource = new SyncDataSourceOfConfiguration
                    {
                        BLLSyncData = handler.GetConfigurationSyncDataFromRecords(),
                        OptionList = handler.GetConfigurationOptionFromRecords(),
                        HOptionVersionStamp = configuration.ConfigurationExt.HOptionVersionStamp,
                        SyncDataVersionStamp = configuration.ConfigurationExt.SyncDataVersionStamp
                    };

                    configuration.ConfigurationExt.OSyncDataSource = oSyncDataSource;
                }
            }
        }

        private static void FillConfigurationUuid(Configuration configuration)
        {
            var extInfo = new ConfigurationExtention() { VersionStamp = 0 };

            // Without a DBNode, the Uuid is left unchanged and no error is raised.
            if (configuration.DBNode != null)
            {
                // Only the first Record in ChildNodesList order supplies the Uuid; any later
                // records are not checked.
                var records = configuration.DBNode.ChildNodesList.Where(s => s is Record).Cast<Record>().ToList();
                if (records != null && records.Any())
                {
                    Guid uuid = Guid.Empty;
                    if (Guid.TryParse(records[0].UUID, out uuid))
                    {
                        extInfo.ConfigurationUuid = uuid;
                        configuration.Uuid = extInfo.ConfigurationUuid;
                    }
                    else
                    {
                        // A first record whose UUID does not parse as a Guid stops the import with
                        // an error that shows the raw value.
                        throw new LegacyCommonException(CommonErrorCode.CommonErrorFromDll, FormattableString.Invariant($"Record UUID is invalid: {records[0].UUID}"));
                    }
                }
                else
                {
                    // A DBNode with no Record child throws, and the message includes the
                    // configuration's name and its current Uuid.
                    throw new LegacyCommonException(CommonErrorCode.CommonErrorFromDll, FormattableString.Invariant($"Configuration must contain a record! {configuration.Name} {configuration.Uuid}"));
                }
            }
        }
    }
}
