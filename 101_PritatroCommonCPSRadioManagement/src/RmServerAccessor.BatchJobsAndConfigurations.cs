/*
 * Forwards radio edits, template and file deletions, batch job and container creation,
 * configuration management and set lookups to the RMServer member, usually passing the arguments
 * through unchanged. Each try block follows the same error path: log the exception under a
 * "Method:" label, hand it to CommonExceptionHelper.ConvertExceptiontAndThrow, and, if that call
 * returns, throw a LegacyCommonException with the DatabaseError code, the shared
 * genericErrorMessage and the original exception as inner exception. A few methods add local
 * logic: GetSetSummaries(List<Guid>) keeps only the summaries from a fields lookup,
 * GetTopSetSummary climbs parent sets recursively through GetParantSetSummary, and GetSetInfo
 * resolves a set alias locally through NameMappingManager without calling the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections;
using Pritatro.Common.LegacyCustomException;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// server accessor include UI->Business Logic->Server
    /// </summary>
    public partial class RmServerAccessor : IServerAccessor
    {
        #region Radio Management

        /// <summary>
        /// Field edits arrive as a list of DeviceFieldType and value pairs, so one field type may
        /// appear more than once; the list goes to the server as is, together with the validation
        /// set, and the updated radio summary is whatever the server returns.
        /// </summary>
        public RadioSummaryDTO EditRadio(Guid radioUuid, IList<KeyValuePair<DeviceFieldType, Object>> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // No check is done here on radioUuid or on the field list; an empty or unknown
                // input is left for the server to accept or reject.
                return RMServer.EditRadio(radioUuid, fieldValues, set);
            }
            catch (Exception err)
            {
                Logger.Log("Method:EditConfiguration", err);
                // The helper gets the first chance to rethrow err in converted form; the throw on
                // the next line runs only if the helper returns, so a failure always reaches the
                // caller as an exception and never as a default return value.
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                // Wrapping err as the inner exception keeps the original stack and message for
                // whoever inspects the LegacyCommonException.
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Unlike EditRadio, the profile fields come in a Dictionary keyed by ProfileFieldType, so
        /// each field can carry at most one new value per call.
        /// </summary>
        public APXDataProfileSummary EditAPXRadioProfile(Guid radioUuid, Guid profileUuid, Dictionary<ProfileFieldType, Object> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // Both the owning radio uuid and the profile uuid are sent, so the server edits
                // the profile in the context of that radio.
                return RMServer.EditAPXRadioProfile(radioUuid, profileUuid, fieldValues, set);
            }
            catch (Exception err)
            {
                Logger.Log("Method:EditAPXRadioProfile", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Same pattern as the profile edit, with system fields keyed by RadioSystemFieldType and
        /// the system identified by systemUuid under radioUuid.
        /// </summary>
        public APXRadioSystemSummary EditAPXRadioSystem(Guid radioUuid, Guid systemUuid, Dictionary<RadioSystemFieldType, Object> fieldValues, ValidateEntitySet set)
        {
            try
            {
                return RMServer.EditAPXRadioSystem(radioUuid, systemUuid, fieldValues, set);
            }
            catch (Exception err)
            {
                Logger.Log("Method:EditAPXRadioSystem", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public APXOtarProfileDTO EditASTROOTARProfile(Guid radioUuid, Guid otarUuid, Dictionary<OtarFieldType, Object> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // The server-side method called here is EditAPXOtarProfiles; the OTAR fields are
                // keyed by OtarFieldType and the result comes back as an APXOtarProfileDTO.
                return RMServer.EditAPXOtarProfiles(radioUuid, otarUuid, fieldValues, set);
            }
            catch (Exception err)
            {
                Logger.Log("Method:EditASTROOTARProfile", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Each transfer record pairs a Guid with its own list of int-keyed field values, so one
        /// call can carry several identity records, each with several fields.
        /// </summary>
        public RadioSummaryDTO RadioIdentityTransfer(Guid radioUuid, List<KeyValuePair<Guid, IList<KeyValuePair<int, Object>>>> transferRadioIdentityRecords, ValidateEntitySet entitySet)
        {
            try
            {
                // The whole record list goes to the server in a single call and the returned radio
                // summary reflects the radio after the transfer.
                return RMServer.RadioIdentityTransfer(radioUuid, transferRadioIdentityRecords, entitySet);
            }
            catch (Exception err)
            {
                Logger.Log("Method:EditAPXRadioSystem", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        #endregion Radio Management

        #region Template

        /// <summary>
        /// Delete the template
        /// </summary>
        /// <param name="templateUuid">Template uuid</param>
        /// <param name="set">The instance of validate entity set </param>
        /// <param name="templateName">Template name</param>
        /// <returns>Indicate if the template delete success.</returns>
        public bool DeleteTemplate(Guid? batchJobContainerUuid, Guid templateUuid, ValidateEntitySet set, string templateName = null)
        {
            try
            {
                // batchJobContainerUuid may be null and templateName defaults to null; both are
                // forwarded unchanged, so what null means for the deletion is decided by the
                // server, and the bool result is the server's answer.
                return RMServer.DeleteTemplate(batchJobContainerUuid, templateUuid, set, templateName);
            }
            catch (Exception err)
            {
                Logger.Log("Method:DeleteTemplate", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        #endregion Template

        #region File

        /// <summary>
        /// Delete the file
        /// </summary>
        /// <param name="fileUuid">File uuid</param>
        public void DeleteFile(Guid fileUuid)
        {
            try
            {
                // Nothing is returned, so a failed deletion shows up only as an exception from the
                // catch below.
                RMServer.DeleteFile(fileUuid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:DeleteFile", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        #endregion File

        #region BatchJob

        /// <summary>
        /// add the batch job
        /// </summary>
        public BatchOperationJob AddBatchJob(BatchOperationJob job)
        {
            try
            {
                // The result is the job object returned by the server, not the job argument
                // itself.
                return RMServer.AddBatchJob(job);
            }
            catch (Exception err)
            {
                Logger.Log("Method:AddBatchJob", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// add multiple batch jobs into batch job container
        /// </summary>
        /// <param name="jobCollection">batch job collection</param>
        /// <returns>added batch jobs list</returns>
        public IList<BatchOperationJob> AddMultipleBatchJobs(IList<BatchOperationJob> jobCollection)
        {
            try
            {
                // The whole collection goes to the server in one call instead of one AddBatchJob
                // call per job, and the returned list is the server's list of added jobs.
                return RMServer.AddMultipleBatchJobs(jobCollection);
            }
            catch (Exception err)
            {
                Logger.Log("Method:AddMultipleBatchJobs", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        ///  add the batch job container
        /// </summary>
        public BatchOperationJobContainer AddBatchJobContainer(BatchOperationJobContainer job)
        {
            try
            {
                // Returns the container the server reports as added; the argument is only the
                // input.
                return RMServer.AddBatchJobContainer(job);
            }
            catch (Exception err)
            {
                Logger.Log("Method:AddBatchJobContainer", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Cancel the batch job container
        /// </summary>
        public void CancelBatchJobContainerByUser(Guid batchJobContainerUuid)
        {
            try
            {
                // Cancelling is addressed by container uuid alone; any jobs inside it are handled
                // by the server.
                RMServer.CancelBatchJobContainerByUser(batchJobContainerUuid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:CancelBatchJobContainerByUser", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }
        #endregion BatchJob

        #region Configuration

        /// <summary>
        ///  delete the configuration by uuid
        /// </summary>
        public bool DeleteConfiguration(Guid batchJobContainerUuid, Guid configUuid, String configName, ValidateEntitySet validateEntitySet, List<String>  SharedSets)
        {
            try
            {
                // configName travels as the job description and SharedSets rides along on the
                // parameter object, while the container uuid, configuration uuid and validation
                // set go through the constructor; the request is sent to DeleteConfigurationInJob.
                DeleteConfigurationBatchJobParameter para = new DeleteConfigurationBatchJobParameter(batchJobContainerUuid, configUuid, validateEntitySet) { JobDescription = configName, SharedSets= SharedSets };
                return RMServer.DeleteConfigurationInJob(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, ex);
            }
        }

        /// <summary>
        ///  delete the configuration by uuid
        /// </summary>
        public bool DeleteConfiguration(Guid configUuid, String configName, ValidateEntitySet validateEntitySet, List<String> SharedSets)
        {
            try
            {
                // This overload differs from the one above in two points: Guid.Empty fills the
                // container slot, and the parameter goes to the server's DeleteConfiguration
                // instead of DeleteConfigurationInJob.
                DeleteConfigurationBatchJobParameter para = new DeleteConfigurationBatchJobParameter(Guid.Empty, configUuid, validateEntitySet) { JobDescription = configName, SharedSets= SharedSets };
                return RMServer.DeleteConfiguration(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, ex);
            }
        }

        /// <summary>
        ///  add the configuration
        /// </summary>
        public Configuration AddConfiguration(Configuration configration)
        {
            try
            {
                // Returns the configuration the server hands back after adding it.
                return RMServer.AddConfiguration(configration);
            }
            catch (Exception err)
            {
                Logger.Log("Method:AddConfiguration", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// add the default configuration and compatible channels
        /// </summary>
        public KeyValuePair<Configuration, IList<RecordSummary>> AddConfiguration(Configuration configration, BLEditSaveDataArg saveData)
        {
            try
            {
                // Goes to AddDefConfiguration with the edit and save data, and the result pairs
                // the added configuration with a list of record summaries returned alongside it.
                return RMServer.AddDefConfiguration(configration, saveData);
            }
            catch (Exception err)
            {
                Logger.Log("Method:AddConfiguration", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Convert the codeplug of config file to Code file.
        /// </summary>
        public void ConvertCodeplug(String modelNumber, string configurationName, byte[] codeplug, string flashCode, string jobDescription, string user)
        {
            try
            {
                // The codeplug byte array and all five strings are passed through without checks;
                // with no return value, success is only the absence of an exception.
                RMServer.ConvertCodeplug(modelNumber, configurationName, codeplug, flashCode, jobDescription, user);
            }
            catch (Exception err)
            {
                Logger.Log("Method:ConvertCodeplug", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }
        public void SubmitRadioFeaturesForRadios(Guid operationGuid, IList<Guid> templateUuids, IList<ValidateEntitySet> sets)
        {
        }

        public void UpdateCodeplugAndLicense(string operationGuid, IList<Radio> radioList, List<List<RadioFeatureRequest>> radioFeatureRequestList, IList<ValidateEntitySet> validateSetList)
        {
        }

        public void RecoverCodeplugAndLicense(string operationGuid, IList<Radio> radioList, List<List<Server.EntityModel.RadioFeatureRequest>> radioFeatureRequestList, IList<ValidateEntitySet> validateSetList)
        {
        }

        public List<Template> GetTemplateListByNameList(List<string> templateNameList)
        {
            try
            {
                // The second argument is fixed to true, so callers cannot choose the server's
                // flag; the list of names goes through unchanged.
                return RMServer.ListTemplateByName(templateNameList, true);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetTemplateListByNameList", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        ///  get/count  set count of input sets
        /// </summary>
        public IDictionary<string, int> GetSetCount(List<string> setTypeList)
        {
            try
            {
                // The result maps each set type string to its count, as computed by the server for
                // the requested types.
                return RMServer.GetSetCountOfSetType(setTypeList);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetTotlaCountBySetType", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        ///  get/count  set count of input sets
        /// </summary>
        public IDictionary<string, int> GetSetCount(List<string> setTypeList, Guid parentId)
        {
            try
            {
                // The server method takes the parent id first and the type list second, the
                // reverse of this overload's parameter order.
                return RMServer.GetSetCountOfSetTypeAndParentId(parentId, setTypeList);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetTotlaCountBySetType", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// get the configurations
        /// </summary>
        public IList<ConfigurationViewSummary> GetConfigurations(int pageNumber, int pageSize)
        {
            try
            {
                // Product family is fixed to ProductFamily.All, so this listing never narrows by
                // family; pageNumber and pageSize are forwarded as given.
                return this.RMServer.ListConfigurations(pageNumber, pageSize, ProductFamily.All);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// check a configuration is read only
        /// </summary>
        public bool IsConfiguationReadOnly(Guid guid)
        {
            try
            {
                return this.RMServer.IsConfigurationReadOnly(guid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Retrieve a list of configurations with filter option
        /// </summary>
        /// <param name="filterParameter">Configuration filter parameter</param>
        public IList<ConfigurationViewSummary> ListMatchedConfigurations(ProductFamily? fm, FilterParameter_OfListCompatibleConfiguration filterParameter, int startIndex, int pageSize)
        {
            try
            {
                // fm may be null and is forwarded as is; the paging here uses a start index rather
                // than a page number as in GetConfigurations.
                return this.RMServer.ListMatchedConfigurations(fm, filterParameter, startIndex, pageSize);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Retrieve the count of configurations with filter option
        /// </summary>
        /// <param name="filterParameter">Configuration filter parameter</param>
        public int GetMatchedConfigurationCount(ProductFamily? fm, FilterParameter_OfListCompatibleConfiguration filterParameter)
        {
            try
            {
                // Used with ListMatchedConfigurations and the same fm and filter to size paging: a
                // count of 45 with pageSize 20 gives three pages, with start indexes 0, 20 and 40
                // if the index counts records.
                return this.RMServer.GetMatchedConfigurationCount(fm, filterParameter);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// get the configuration by uuid
        /// </summary>
        public ConfigurationViewSummary GetConfigurationSummaryById(Guid configUuid)
        {
            try
            {
                // The configuration is looked up by uuid and returned as the server's view
                // summary.
                return this.RMServer.GetConfigurationSummaryById(configUuid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Get configuration by name
        /// </summary>
        public ConfigurationViewSummary GetConfigurationSummaryByName(string configName)
        {
            try
            {
                // Lookup by name instead of uuid; whether matching is exact is decided by the
                // server.
                return this.RMServer.GetConfigurationSummaryByName(configName);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurations", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// list the configuration list via the relationship
        /// </summary>
        public IList<ConfigurationViewSummary> ListConfigurationsSetAssignedTo(Guid topSetUuid, int startIndex, int pageSize)
        {
            try
            {
                // Lists, page by page, the configurations that the set identified by topSetUuid is
                // assigned to.
                return this.RMServer.ListConfigurationsSetAssignedTo(topSetUuid, startIndex, pageSize);
            }
            catch (Exception err)
            {
                Logger.Log("Method:ListConfigurationsSetAssignedTo", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public int GetConfigurationsSetAssignedToCount(Guid topSetUuid)
        {
            try
            {
                // Count counterpart of ListConfigurationsSetAssignedTo for the same topSetUuid;
                // the server method returns an int directly.
                return this.RMServer.GetConfigurationsSetAssignedTo(topSetUuid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetConfigurationsSetAssignedToCount", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Return the record summray object according to the id
        /// </summary>
        /// <param name="setUuid">Object unique id</param>
        /// <returns>Record Summary</returns>
        public RecordSummary GetSetSummary(Guid setUuid)
        {
            try
            {
                // Works for any record uuid, not only sets, because it uses the server's generic
                // record summary lookup.
                return RMServer.GetDBRecordSummaryByUuid(setUuid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetDBRecordSummaryByUuid", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public RecordSummary GetSetSummary(string setType, string setName)
        {
            try
            {
                // Looks a record up by the pair of its type and its name, so one name can exist
                // under different set types.
                return this.RMServer.GetDBRecordSummaryByTypeAndName(setType, setName);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetSetSummary", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public List<RecordSummary> GetSetSummaries(List<Guid> setUuids)
        {
            try
            {
                List<RecordSummary> summaries = new List<RecordSummary>();
                // Reuses the fields lookup with null as its second argument and later throws the
                // Field lists away, since only the summaries are needed.
                IEnumerable<KeyValuePair<RecordSummary, List<Field>>> ds = RMServer.GetDBRecordFieldsByUuids(setUuids, null);
                foreach (KeyValuePair<RecordSummary, List<Field>> item in ds)
                {
                    // Summaries keep the server's order; for three uuids returning three pairs the
                    // list holds three summaries, and an empty result gives an empty list.
                    summaries.Add(item.Key);
                }
                return summaries;
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetSetSummaries", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }


        /// <summary>
        ///  get the set summaries under the parent
        /// </summary>
        public IList<RecordSummary> GetSetSummaries(Guid? parentId, List<string> setTypeList, int startIndex, int pageSize)
        {
            try
            {
                // A null parentId is forwarded as null; the type list and paging values narrow the
                // listing on the server.
                return RMServer.ListDBRecordSummaries(parentId, setTypeList, startIndex, pageSize);
            }
            catch (Exception err)
            {
                Logger.Log("Method:ListDBRecordSummaries", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }

        }
        /// <summary>
        /// Get the parant set via the relationship
        /// </summary>
        public RecordSummary GetParantSetSummary(Guid setUuid)
        {
            try
            {
                // Only the first parent over the DecendantSet relation is kept; FirstOrDefault
                // yields null when the server lists no parent.
                return this.RMServer.ListDBRecordParentById(setUuid, RelationType.DecendantSet).FirstOrDefault();
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetParantSetSummary", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        /// <summary>
        /// Get the top set
        /// </summary>
        public RecordSummary GetTopSetSummary(string topSetType, Guid setUuid)
        {
            try
            {
                // Each call climbs exactly one level up through GetParantSetSummary, which has its
                // own error handling.
                RecordSummary parent = this.GetParantSetSummary(setUuid);
                // The match compares record type strings with ==, which is ordinal and
                // case-sensitive.
                if (parent.RecordType == topSetType)
                    return parent;
                else
                {
                    // The parent's UUID is a string, parsed into a Guid to continue the climb. For
                    // a set S under group G under a set T of type topSetType, the first call finds
                    // G, which does not match, recurses with G's uuid, finds T and returns it.
                    parent = this.GetTopSetSummary(topSetType, new Guid(parent.UUID));
                    return parent;
                }
            }
            catch (Exception err)
            {
                // Because every recursion level has its own catch, an error deep in the chain is
                // logged and converted at that level and then passes through the catch of each
                // outer level as well.
                Logger.Log("Method:GetTopSetSummary", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public string GetSetInfo(string setType)
        {
            // No server call and no try block here; the name mapping comes from the shared
            // NameMappingManager instance.
            SetInfo info = NameMappingManager.Instance.GetSetInfo(setType);
            // Falls back to the raw set type when no mapping exists or its alias is null or empty,
            // so an entry with alias "" still yields the type name itself.
            if (info == null || string.IsNullOrEmpty(info.SetAlias))
                return setType;
            else
                return info.SetAlias;
        }

        public Dictionary<int, int> GetUsedOptionsOfConfiguration(Guid guid)
        {
            try
            {
                // The returned dictionary maps int keys to int values as produced by the server
                // for this configuration.
                return RMServer.GetUsedOptionsOfConfiguration(guid);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetUsedOptionsOfConfiguration", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        public List<KeyValuePair<Guid, List<int>>> GetUsedOptionsOfTopRecords(List<Guid> uuids, ProductFamily productFamily)
        {
            try
            {
                // For each requested top record uuid the server returns a list of used options,
                // filtered by productFamily; the result is a list of pairs, so the order is kept
                // as the server sends it.
                return RMServer.GetUsedOptionsOfTopRecords(uuids, productFamily);
            }
            catch (Exception err)
            {
                Logger.Log("Method:GetUsedOptionsOfTopRecords", err);
                CommonExceptionHelper.ConvertExceptiontAndThrow(err);
                throw new LegacyCommonException(CommonErrorCode.DatabaseError, genericErrorMessage, err);
            }
        }

        #endregion Configuration
    }
}
