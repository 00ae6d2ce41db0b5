/*
 * Forwards record, configuration, radio and batch-job requests to the shared RMServer proxy and
 * hands back its results. Most methods pass their arguments straight through. Some first wrap a
 * single id in a list, build a batch-job parameter object, or zip the payload before sending it.
 * Every method has the same failure path: it logs the exception under a "Method:" tag, lets
 * CommonExceptionHelper.ConvertExceptiontAndThrow translate it, and, if that returns normally,
 * throws a LegacyCommonException with FailedConnect and genericErrorMessage that wraps the
 * original exception.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.RMServerContract;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Sends the whole uuid list in one server call and returns the server's pairs of record id
        /// and byte-array timestamp without reordering or filtering them.
        /// </summary>
        public List<KeyValuePair<Guid, byte[]>> GetDBRecordsTimeStamp(List<Guid> TopRecords_Uuids)
        {
            try
            {
                return RMServer.GetDBRecordsTimeStamp(TopRecords_Uuids);
            }
            catch (Exception ex)
            {
                // The tag records which accessor operation failed; it is the only caller context
                // the log entry gets, since the exception itself comes from the proxy.
                Logger.Log("Method:GetDBRecordsTimeStamp", ex);
                // The helper gets the first chance to rethrow the failure as a more specific
                // exception type, so callers may see that type rather than the generic one below.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // Fallback for when the helper returns without throwing; C# also needs the catch
                // to end in a throw because the method returns a value. Every method in this class
                // repeats this three-step catch.
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Only setTypeList reaches the server; the result has one string key per entry, each with
        /// its own list of generated names.
        /// </summary>
        public IList<KeyValuePair<string, IList<string>>> GenerateDefaultSetName(IList<KeyValuePair<string, int>> setTypeList, bool generateForPreSharedKeys = false)
        {
            try
            {
                return RMServer.GenerateDefaultSetName(setTypeList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GenerateDefaultSetName", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public List<RecordSummary> ListRelatedSetById(Guid setId, bool isRecursive = true)
        {
            try
            {
                // The call targets ListRelatedRecordById, so any record id works here, not only a
                // set id; isRecursive defaults to true and is forwarded as is.
                return RMServer.ListRelatedRecordById(setId, isRecursive);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListRelatedSetById", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public IList<RecordSummary> GetReferingSetSummaries(Guid setId, RelationType relationType)
        {
            try
            {
                // Looks up the records that refer to setId under the given relation type. The log
                // tag below is ListDBRecordSummaries, so search logs by that name.
                return RMServer.ListDBRecordParentById(setId, relationType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListDBRecordSummaries", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public List<KeyValuePair<RecordSummary, List<Field>>> ListDBRecordFields(Guid? parentUuid, List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> setTypesAndFieldName, int startIndex, int pageSize)
        {
            try
            {
                // startIndex and pageSize pass through unchanged for server-side paging; a null
                // parentUuid is forwarded as null and is not replaced by a default.
                return RMServer.ListDBRecordFields(parentUuid, setTypesAndFieldName, startIndex, pageSize);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListDBRecordFields", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Single-record form of GetDBRecordsFieldsByUuids that reuses the batch server call.
        /// </summary>
        public KeyValuePair<RecordSummary, List<Field>> GetDBRecordFieldsByUuid(Guid setUuid, IReadOnlyList<KeyValuePair<string, bool>> fieldNameList)
        {
            try
            {
                // Wraps the id in a one-element list and takes element 0 of the reply. For setUuid
                // X, the server gets [X] and the first pair is returned. An empty reply throws
                // ArgumentOutOfRangeException, which then goes through the catch below like any
                // server failure.
                return RMServer.GetDBRecordFieldsByUuids(new List<Guid> { setUuid }, fieldNameList)[0];
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecordFieldsByUuid", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public List<KeyValuePair<RecordSummary, List<Field>>> GetDBRecordsFieldsByUuids(List<Guid> setUuids,
            IReadOnlyList<KeyValuePair<string, bool>> fieldNameList)
        {
            try
            {
                // Fetches several records with the same field selection in one round trip. The
                // pair order is the order the server returns.
                return RMServer.GetDBRecordFieldsByUuids(setUuids, fieldNameList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecordFieldsByUuids", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public bool DeleteTelePortSet(Guid jbcUuid, Guid setUuid, string setName, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // The delete runs as a batch job under the jbcUuid container. setName becomes the
                // job description, and validateEntitySet travels with the job.
                var param = new DeleteRecordBatchJobParameter(jbcUuid, setUuid, validateEntitySet)
                {
                    JobDescription = setName,
                };

                // The server's boolean goes to the caller unchanged. Failures are logged under
                // DeleteDBRecord, not this method's name.
                return RMServer.DeleteDBRecordEx(param);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteDBRecord", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public DatabaseSizeSummary GetDatabaseSizeSummary()
        {
            try
            {
                return RMServer.GetDatabaseSizeSummary();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDatabaseSizeSummary", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }
        public RecordSummary AddTelePortSet(DBNode dbNode)
        {
            try
            {
                // The server returns a RecordSummary of the new record, not the DBNode that was
                // sent. Failures are logged under AddDBRecord.
                var newSetDbNode = RMServer.AddDBRecord(dbNode);
                return newSetDbNode;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddDBRecord", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public IList<RecordSummary> ModifyDBRecords(BLEditSaveDataArg saveData)
        {

            try
            {
                // The save argument is serialized and zipped on the client because the server's
                // Cmp endpoint accepts only the compressed byte form.
                byte[] compressedData = Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationDataModelUtils.SerializeAndZip<BLEditSaveDataArg>(saveData);
                // The server answers with compressed bytes as well, which are unzipped into a
                // List<RecordSummary> of the records it changed. A serialization error on either
                // side goes through the same catch as a transport error.
                return Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationDataModelUtils.DeserializeAndUnzip<List<RecordSummary>>(RMServer.ModifyDBRecordsCmp(compressedData));
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ModifyDBRecords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public Configuration LoadConfiguration(string id)
        {
            Configuration result = null;

            try
            {
                // new Guid(id) sits inside the try, so a null or malformed id string fails here
                // before any server call. That error is converted and rethrown in the same way,
                // and the log entry uses the tag GetConfiguration.
                result = RMServer.GetConfiguration(new Guid(id));
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }

            return result;
        }

        public DBNode GetDBNodeContainedByConfiguration(Guid ConfigurationUuid,string TopSetType)
        {
            DBNode result = null;

            try
            {
                // Returns the node the server finds for this configuration and top set type;
                // whatever the server sends, null included, is returned unchanged.
                result = RMServer.GetDBNodeContainedByConfiguration(ConfigurationUuid, TopSetType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBNodeContainedByConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }

            return result;
        }

        public Guid? GetWorkingConfigurationId(Guid radioId)
        {
            try
            {
                // The nullable Guid is passed straight back, so callers must handle a null result.
                // The log entry uses the tag GetConfigurationId.
                return RMServer.GetWorkingConfigurationId(radioId);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetConfigurationId", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public Pritatro.CommonCPS.Server.EntityModel.DBNode GetDBRecord(Guid? uuid, bool recursive)
        {
            try
            {
                // uuid.Value throws InvalidOperationException when uuid is null, before the server
                // is called. That failure is handled by the catch below like any other.
                return RMServer.GetDBRecords(new List<Guid> { uuid.Value }, recursive);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecord", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public Pritatro.CommonCPS.Server.EntityModel.DBNode GetDBRecords(List<Guid> uuidList, bool recursive)
        {
            try
            {
                // A list of ids still produces a single DBNode from the server, the same return
                // shape as the one-id form above.
                return RMServer.GetDBRecords(uuidList, recursive);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public List<RecordSummary> GetDBRecordsSummaryListByParentAndChildFieldName(List<Guid> parent,
            string navigationFieldName, int startIndex, int pageSize)
        {
            try
            {
                // Paged query: parent ids, navigation field name, startIndex and pageSize all pass
                // to the server unchanged.
                return RMServer.ListDBRecordSummaryByParentAndChildType(parent, navigationFieldName, startIndex, pageSize);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecordsSummaryListByParentAndChildFieldName", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public RecordSummary GetDBRecordSummaryListByParentAndChildFieldName(Guid parent, string navigationFieldName)
        {
            try
            {
                // Asks for everything from index 0 with int.MaxValue as page size, so no
                // server-side paging cuts off the first match.
                var result = RMServer.ListDBRecordSummaryByParentAndChildType(new List<Guid> { parent },
                    navigationFieldName, 0, int.MaxValue);

                // Both a null reply and an empty list count as "no child" and give null instead of
                // an exception.
                if (result == null || !result.Any())
                {
                    return null;
                }

                // Only the first summary is kept; for a reply [A, B], A is returned and B is
                // dropped.
                return result[0];
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBRecordSummaryListByParentAndChildFieldName", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }
        public ConfigurationViewSummary CopyConfiguration(Guid jobContainerUuid, Guid configUuid,
            string proposedConfigName, bool isDeep, string setSuffix, HashSet<string> forceCopyTypes)
        {
            try
            {
                // Copy options go into CopyConfigurationArg. forceCopyTypes is stored as
                // SharableSetTypes, and setSuffix as ProposedSetSuffix.
                var param = new CopyConfigurationArg()
                {
                    ConfigurationUuid = configUuid,
                    ProposedConfigName = proposedConfigName,
                    ProposedSetSuffix = setSuffix,
                    IsDeep = isDeep,
                    SharableSetTypes = forceCopyTypes
                };

                // proposedConfigName is used twice: once in the batch-job parameter and once
                // inside the argument above. The copy runs under jobContainerUuid.
                var copyParameter = new CopyConfigurationBatchJobParameter(jobContainerUuid, proposedConfigName)
                {
                    Arg = param
                };

                // The summary the server returns for the copied configuration is what this method
                // returns.
                return RMServer.CopyConfiguration(copyParameter);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CopyConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public ConfigurationViewSummary ImportConfiguration(Guid jobContainerUuid, Configuration config,
            SyncData syncData, string setSuffix)
        {
            try
            {
                // config.ConfigurationBaseName becomes the job description. A null config
                // therefore throws here, before the server call, and still ends in the catch
                // below.
                var param = new ImportConfigurationBatchJobParameter(jobContainerUuid, config, syncData, setSuffix)
                {
                    JobDescription = config.ConfigurationBaseName,
                };

                return RMServer.ImportBatchConfiguration(param);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public KeyValuePair<RadioSummaryDTO, ConfigurationViewSummary> ApplyConfiguration(Guid opGuid,
            Guid ConfigurationUuid, RadioInfoForApplyConfiguration radioInfo, ValidateEntitySet validateSet, bool returnConfig = true, bool returnRadio = true)
        {
            try
            {
                // All six arguments are forwarded unchanged. Both flags default to true, and the
                // pair of radio summary and configuration summary is returned as the server builds
                // it.
                return RMServer.ApplyConfigurationToRadio(opGuid, ConfigurationUuid, radioInfo, validateSet,
                    returnConfig, returnRadio);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ApplyConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }


        public ReadWriteJob AddReadWriteJob(Guid batchJobContainerUuid, Guid? readWriteJobContainerUuid,
            JobRequest jr, ValidateEntitySet validSet)
        {
            try
            {
                // readWriteJobContainerUuid may be null and is forwarded as null; the job goes
                // under batchJobContainerUuid.
                return RMServer.AddReadWriteJob(batchJobContainerUuid, readWriteJobContainerUuid, jr, validSet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddReadWriteJob", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// The caller builds the whole batch-job parameter; this method only forwards it.
        /// </summary>
        public RadioSummaryDTO ApplyMVO(ApplyMVOBatchJobParameter parameter)
        {
            try
            {
                return RMServer.ApplyMVO(parameter);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ApplyMVO", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public int GetCandidateMVORadioSummaryCount()
        {
            try
            {
                // This count and the paged list below come from separate calls, so the count can
                // change between them if candidates change on the server.
                return RMServer.GetCandidateMVORadioSummaryCount();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCandidateMVORadioSummaryCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }
        
        public List<RadioSummaryDTO> ListCandidateMVORadioSummary(int startIndex, int length)
        {
            try
            {
                // startIndex and length are forwarded as the page window without checks.
                return RMServer.ListCandidateMVORadioSummary(startIndex, length);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListCandidateMVORadioSummary", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO UpgradeRadio(Guid? batchJobContainerUuid, RadioUpgradeRequest request, string jobName)
        {
            try
            {
                // batchJobContainerUuid.Value throws InvalidOperationException when the container
                // id is null. jobName becomes the batch job's description.
                var param = new UpgradeRadioBatchJobParameter(batchJobContainerUuid.Value, request)
                {
                    JobDescription = jobName,
                };

                return RMServer.UpgradeRadio(param);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpgradeRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO ImportRadioFromCSV(Guid batchJobContainerUuid, ImportRadioFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // The CSV request and validation set are passed through; the server returns a
                // single RadioSummaryDTO.
                return RMServer.ImportRadioFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportRadioFromCSV", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public SaveConfirmResult GetSaveConfirmResult(BLEditSaveDataArg saveData)
        {
            try
            {
                // Only the request is zipped here. The confirm result comes back already
                // deserialized, unlike ModifyDBRecords, which must unzip its reply.
                byte[] compressedData = Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationDataModelUtils.SerializeAndZip<BLEditSaveDataArg>(saveData);
                return RMServer.GetSaveConfirmResultCmp(compressedData);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetSaveConfirmResult", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public SaveHomeSetConfirmResult GetSaveHomeSetConfirmResult(Guid ChangeImpactedHomeSetUuid)
        {
            try
            {
                // Passes the impacted home set's id and returns the server's confirm result
                // unchanged.
                return RMServer.GetSaveHomeSetConfirmResult(ChangeImpactedHomeSetUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetSaveHomeSetConfirmResult", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public bool UpdateTELTERACodeplugForceWriteHomeset(Guid codeplugUuid, bool IsForceWriteHomeSet)
        {
            try
            {
                // The server's boolean reply is returned as is.
                return RMServer.UpdateTELTERACodeplugForceWriteHomeset(codeplugUuid, IsForceWriteHomeSet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdateTELTERACodeplugForceWriteHomeset", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

        public IList<ConfigurationViewSummary> GetSetAssginToAllConfigsConfirmResult(Guid setUuid, int pageNumber, int pageSize)
        {
            try
            {
                // Lists the configurations the set is assigned to, one page at a time. pageNumber
                // is passed to the server unchanged in the server's startIndex-style position.
                return RMServer.ListConfigurationsSetAssignedTo(setUuid, pageNumber, pageSize);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetSaveConfirmResult", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }
        public void AddandApplyCompareConfigurationToRadio(Radio radio, Configuration configuration)
        {
            try
            {
                // The validation set is built from the radio before the server call. A null radio
                // throws here and is handled by the catch below.
                var validateSet = ValidateEntityBuilder.CreateValidateEntityForSaveAndApplyTempConfiguration(radio);
                // Only radio.Uuid is sent, not the whole Radio object. The method returns nothing,
                // so a failure shows up only as an exception.
                RMServer.AddAndApplyCompareConfigurationToRadio(radio.Uuid, configuration, validateSet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddAndApplyCompareConfigurationToRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.FailedConnect, genericErrorMessage, ex);
            }
        }

    }
}
