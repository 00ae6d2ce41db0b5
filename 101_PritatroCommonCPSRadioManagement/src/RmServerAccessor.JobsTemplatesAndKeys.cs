/*
 * Forwards calls for radio systems, codeplugs, job containers and jobs, templates, matrix keys and
 * feature requests to RMServer. Most methods make one server call and return its result unchanged;
 * a few do a little work first, such as building a parameter object, turning a lookup into a bool
 * or supplying a fixed range. Every method has the same failure path: log under a fixed "Method:"
 * tag, hand the exception to CommonExceptionHelper, then throw a LegacyCommonException as a
 * fallback. The methods keep no state of their own and only read RMServer, Logger and
 * genericErrorMessage, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Global;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        #region System

        #region Radio management

        /// <summary>
        /// Returns the server's count unchanged. groupUuid is passed through even when null, so
        /// RMServer, not this method, decides what a null group means. It takes the same filter as
        /// ListSystemRadioInfos, so the two can be used together to get a total and then fetch
        /// pages.
        /// </summary>
        public int GetSystemRadioInfosCount(Guid? groupUuid)
        {
            try
            {
                return RMServer.GetSystemRadioInfosCount(groupUuid);
            }
            catch (Exception exception)
            {
                // Logging comes first so the original exception is recorded before anything below
                // wraps or replaces it. The log text is a fixed tag, not the exception's message.
                Logger.Log("Method:GetSystemRadioInfosCount", exception);
                // The helper gets the first chance to turn the caught exception into whatever it
                // throws. Execution reaches the next line only if this call returns normally.
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                // Fallback wrap: the exception uses SystemCallException and genericErrorMessage,
                // and keeps the caught exception as its inner exception so its message and stack
                // survive. A throw is needed here because every path through a non-void method
                // must return or throw, and the compiler does not count a call to the helper as
                // either.
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// startIndex and count are forwarded untouched. No range check happens here, so a negative
        /// index or a zero count reaches the server exactly as given.
        /// </summary>
        public List<APXSystemRadioInfoSummary> ListSystemRadioInfos(Guid? groupUuid, int startIndex, int count)
        {
            try
            {
                return RMServer.ListSystemRadioInfos(groupUuid, startIndex, count);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListSystemsByRadio", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Works with ListSystemsByRadio below. Both take only the radio's Guid, and neither one
        /// pages.
        /// </summary>
        public int GetSystemCountByRadio(Guid radioUuid)
        {
            try
            {
                return RMServer.GetSystemCountByRadio(radioUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetSystemCountByRadio", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Unlike ListSystemRadioInfos, this method has no start index or count, so the whole list
        /// for the radio comes back in one call.
        /// </summary>
        public List<APXRadioSystemSummary> ListSystemsByRadio(Guid radioUuid)
        {
            try
            {
                return RMServer.ListSystemsByRadio(radioUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListSystemsByRadio", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion

        #endregion

        #region Temperate

        /// <summary>
        /// Returns the server's Codeplug as received. Nothing is cached in this accessor, so each
        /// call goes to RMServer again.
        /// </summary>
        public Codeplug GetCodeplug(Guid codePlugID)
        {
            try
            {
                return RMServer.GetCodeplug(codePlugID);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetCodeplug", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion
         #region Job Management

        /// <summary>
        /// This method pages by pageNumber and pageSize rather than by startIndex and count. The
        /// values go to the server unchanged, so the server decides whether page numbers start at
        /// zero or one.
        /// </summary>
        public List<JobContainerSummaryDTO> ListJbcSummarys(bool? isRwJob, int pageNumber, int pageSize)
        {
            try
            {
                return RMServer.ListJbcSummaries(isRwJob, pageNumber, pageSize);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListJbcSummaries", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// isRwJob is the same nullable filter taken by ListJbcSummarys and GetJbcCount. Giving all
        /// three the same value, null included, describes one set of containers.
        /// </summary>
        public JobContainerSummaryDTO GetLastJbcSummary(bool? isRwJob)
        {
            try
            {
                return RMServer.GetLastJbcSummary(isRwJob);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetLastJbcSummary", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Looks up one container summary by its Guid. The result is returned exactly as the server
        /// sends it, with no null check here.
        /// </summary>
        public JobContainerSummaryDTO GetJbcSummary(Guid guid)
        {
            try
            {
                return RMServer.GetJbcSummary(guid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetJbcSummary", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Count partner of ListJbcSummarys. For example, a count of 45 with pageSize 20 means
        /// three pages, the last one holding 5 entries.
        /// </summary>
        public int GetJbcCount(bool? isRwJob)
        {
            try
            {
                return RMServer.GetJbcCount(isRwJob);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetJbcCount", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Counts the jobs inside one container. jbcUuid is the same key that ListJobSummary and
        /// GetLastJobSummaryInJbc take.
        /// </summary>
        public int GetJobCount(Guid jbcUuid)
        {
            try
            {
                return RMServer.GetJobCount(jbcUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetJobCount", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Pages the jobs of one container by pageNumber and pageSize, like ListJbcSummarys, and
        /// returns JobSummaryViewEntity rows rather than full Job objects.
        /// </summary>
        public List<JobSummaryViewEntity> ListJobSummary(Guid jbcUuid, int pageNumber, int pageSize)
        {
            try
            {
                return RMServer.ListJobSummaries(jbcUuid, pageNumber, pageSize);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListJobSummaries", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns the full Job entity. GetJobSummary below returns the JobSummaryViewEntity for
        /// the same jobUuid.
        /// </summary>
        public Job GetJob(Guid jobUuid)
        {
            try
            {
                return RMServer.GetJob(jobUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetJob", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        public JobSummaryViewEntity GetJobSummary(Guid jobUuid)
        {
            try
            {
                return RMServer.GetJobSummary(jobUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetJobSummary", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Takes a container Guid, not a job Guid. The single summary returned is whatever the
        /// server picks as last for that container.
        /// </summary>
        public JobSummaryViewEntity GetLastJobSummaryInJbc(Guid jbcUuid)
        {
            try
            {
                return RMServer.GetLastJobSummaryInJbc(jbcUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetLastJobSummaryInJbc", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// The argument is a job container Guid, passed as is. The bool comes straight from the
        /// server, with no extra logic here.
        /// </summary>
        public bool HasJobFailed(Guid jobContainerUuid)
        {
            try
            {
                return RMServer.HasJobFailed(jobContainerUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:HasJobFailed", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Takes only the isRwJob filter and no container key, unlike GetLastJobSummaryInJbc, which
        /// is limited to one container.
        /// </summary>
        public JobSummaryViewEntity GetLastJobSummary(bool? isRwJob)
        {
            try
            {
                return RMServer.GetLastJobSummary(isRwJob);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetLastJobSummary", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Pages by startIndex and count and returns ReadWriteJob objects. GetDeviceRWJobsCount
        /// takes the same device Guid and gives the total to page against.
        /// </summary>
        public List<ReadWriteJob> ListJobsByDeviceUuid(Guid deviceID, int startIndex, int count)
        {
            try
            {
                return RMServer.ListJobsByDeviceUuid(deviceID, startIndex, count);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListJobsByDeviceUuid", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        public int GetDeviceRWJobsCount(Guid deviceUuid)
        {
            try
            {
                return RMServer.GetDeviceRWJobsCount(deviceUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetDeviceRWJobsCount", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Wraps the arguments in a DeleteJobContainerBatchJobParameter before calling the server,
        /// and returns nothing. Success shows only as the absence of an exception.
        /// </summary>
        public void DeleteJobContainer(Guid batchJobContainerUuid, Guid deletingJobContainerUuid, ValidateEntitySet validateEntitySet,string jobContainerName)
        {
            try
            {
                // JobDescription is built by concatenation: a container named Fleet A gives
                // "Delete Fleet A". C# concatenation treats a null jobContainerName as empty,
                // which gives "Delete " with a trailing space. The two Guids and validateEntitySet
                // go into the constructor in the order they were received.
                DeleteJobContainerBatchJobParameter para = new DeleteJobContainerBatchJobParameter(batchJobContainerUuid, deletingJobContainerUuid, validateEntitySet) { JobDescription = "Delete " + jobContainerName };
                RMServer.DeleteJobContainer(para);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:DeleteJobContainer", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion

        #region Template Resource

        /// <summary>
        /// isDeep defaults to false, so callers that leave it out make a non-deep request. Callers
        /// must pass true explicitly to ask for the deep form.
        /// </summary>
        public Template GetTemplate(Guid templateUuid, bool isDeep = false)
        {
            try
            {
                return RMServer.GetTemplate(templateUuid, isDeep);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetTemplate", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// This overload takes a batch job container Guid and returns a TemplateSummary. The other
        /// overload takes no container and returns a full Template.
        /// </summary>
        public TemplateSummary ImportTemplate(Guid batchJobContainerUuid, Template temp)
        {
            try
            {
                return RMServer.ImportTemplate(batchJobContainerUuid, temp);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:AddTemplate", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// All three optional arguments default to null and are forwarded even when they are null.
        /// No checks happen here.
        /// </summary>
        public Template ImportTemplate(Template temp, string currentFWVersion = null, bool? isPortable = null, string lpIDUpgradeTo = null)
        {
            try
            {
                // The server call receives lpIDUpgradeTo before currentFWVersion, then isPortable,
                // which differs from this method's own parameter order. Keep that mapping when
                // adding or moving arguments.
                return RMServer.ImportTemplateAndUpdateLP(temp, lpIDUpgradeTo, currentFWVersion, isPortable);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ImportTemplate", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns IList rather than List and pages by startIndex and pageSize. Both values are
        /// forwarded unchecked.
        /// </summary>
        public IList<TemplateSummary> ListTemplateSummaries(int startIndex, int pageSize)
        {
            try
            {
                return RMServer.ListTemplateSummaries(startIndex, pageSize);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListTemplates", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns LanguageDetailInfo entries for one template. The capitalised parameter is an
        /// ordinary Guid passed straight through.
        /// </summary>
        public List<LanguageDetailInfo> GetTemplateLPDetailInfo(Guid TemplateUuid)
        {
            try
            {
                return RMServer.GetTemplateLPDetailInfo(TemplateUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetTemplateLPDetailInfo", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Has the same shape as GetTemplateLPDetailInfo but returns VADetailInfo entries for the
        /// template.
        /// </summary>
        public List<VADetailInfo> GetTemplateVADetailInfo(Guid TemplateUuid)
        {
            try
            {
                return RMServer.GetTemplateVADetailInfo(TemplateUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetTemplateVADetailInfo", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns the TemplateSummary for one template, the lighter counterpart to GetTemplate's
        /// full Template.
        /// </summary>
        public TemplateSummary GetTemplateSummary(Guid templateUuid)
        {
            try
            {
                return RMServer.GetTemplateSummary(templateUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetTemplateSummary", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Calls the server's GetReferencedRadios. returnWorkingRadiosOnly defaults to false, so
        /// that filter is off unless the caller turns it on; paging uses startIndex and count.
        /// </summary>
        public List<Radio> GetReferencedRadioList(Guid templateUuid, int startIndex, int count, bool returnWorkingRadiosOnly = false)
        {
            try
            {
                return RMServer.GetReferencedRadios(templateUuid, startIndex, count, returnWorkingRadiosOnly);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:CheckTemplateNameDuplicate", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        
        /// <summary>
        /// Takes a list of template Guids rather than a single one. isWorkingOnly defaults to false
        /// and isFilterJob defaults to true, and both are forwarded unchanged with the list, which
        /// is not checked here for null or empty.
        /// </summary>
        public int GetReferencedRadiosCount(List<Guid> templateUuidList, bool isWorkingOnly = false, bool isFilterJob = true)
        {
            try
            {
                return RMServer.GetReferencedRadiosCount(templateUuidList, isWorkingOnly, isFilterJob);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetReferencedRadiosCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Calls the server's GetReferencedRadiosByWorkingTemplateList, a different name from this
        /// method. The result maps each EntitySummary key to one RadioSummaryDTO and is paged by
        /// startIndex and count.
        /// </summary>
        public Dictionary<EntitySummary, RadioSummaryDTO> GetReferencedRadiosbyTemplateList(List<Guid> templateUuidList, int startIndex, int count)
        {
            try
            {
                return RMServer.GetReferencedRadiosByWorkingTemplateList(templateUuidList, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetReferencedRadiosbyTemplateList", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Turns an existence lookup into a yes or no answer for a proposed template name.
        /// </summary>
        public bool CheckTemplateNameDuplicate(string templateName)
        {
            try
            {
                // The result is true exactly when TemplateExist returns a non-null value. If a
                // template named Base already exists, the lookup is non-null and the method
                // returns true; an unused name gives null and false.
                return RMServer.TemplateExist(templateName) != null;
            }
            catch (Exception exception)
            {
                Logger.Log("Method:CheckTemplateNameDuplicate", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion

        #region Matrix Key

        /// <summary>
        /// Pages the matrix keys of one MatrixKeyType by startIndex and count and returns an IList.
        /// </summary>
        public IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType, int startIndex, int count, bool isRefreshRequested = false)
        {
            try
            {
                return RMServer.ListMatrixKeys(keyType, startIndex, count);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListPCRKeyBases", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Takes the same type, start and count as ListMatrixKeys but calls the server's
        /// ListMatrixKeysPartial.
        /// </summary>
        public IList<MatrixKey> ListMatrixKeysPartial(MatrixKeyType keyType, int startIndex, int count)
        {
            try
            {
                return RMServer.ListMatrixKeysPartial(keyType, startIndex, count);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListMatrixKeysPartial", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Overload with no paging arguments, meant for fetching every key of a type in one call.
        /// </summary>
        public IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            try
            {
                // A start of 0 and a count of int.MaxValue ask the server for everything from the
                // first key onward, so the count never limits the result in practice.
                return RMServer.ListMatrixKeys(keyType, 0, int.MaxValue);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:ListPCRKeyBases", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        public Dictionary<string, MatrixKey> GetMatrixKeysByIdentifiers(List<string> identifiers, MatrixKeyType keyType)
        {
            // result starts as null and is only assigned inside the try block. Every catch path
            // ends in a throw, so the return below runs only after the server call finished
            // without an exception.
            Dictionary<string, MatrixKey> result = null;
            try
            {
                result = RMServer.GetMatrixKeysByIdentifiers(identifiers, keyType);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetMatrixKeysByIdentifiers", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }

            // Whatever the server returned is passed back as is, null included. The dictionary is
            // keyed by the identifier strings the caller supplied.
            return result;
        }

        /// <summary>
        /// Total number of keys for one MatrixKeyType. It gives callers of the paged ListMatrixKeys
        /// a count to page against.
        /// </summary>
        public int GetMatrixKeysCount(MatrixKeyType keyType)
        {
            try
            {
                return RMServer.GetMatrixKeysCount(keyType);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetMatrixKeysCount", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Sends the given PCRKeyData to the server and returns the object the server sends back.
        /// Whether that is the same instance is decided by RMServer.
        /// </summary>
        public PCRKeyData FillPcrKeyData(PCRKeyData keyDataOnlyHasKeyId)
        {
            try
            {
                return RMServer.FillPcrKeyData(keyDataOnlyHasKeyId);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:FillPcrKeyData", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Looks up PCRKeyData by a configuration Guid. The result's contents are whatever the
        /// server fills in.
        /// </summary>
        public PCRKeyData GetPCRKeyIDsByConfigurationId(Guid configurationUuid)
        {
            try
            {
                return RMServer.GetPCRKeyIDsByConfigurationId(configurationUuid);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetPCRKeyIDsByConfigurationId", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns nothing. Any outcome the server reports other than a normal return arrives as an
        /// exception, which then goes through the same log-and-wrap path as every other method.
        /// </summary>
        public void CheckWriteKeyPermission(MatrixKeyType keyType)
        {
            try
            {
                RMServer.CheckWriteKeyPermission(keyType);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:CheckWriteKeyPermission", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion

        #region Feature Service
        /// <summary>
        /// Returns the host ID string produced by the server. Nothing is stored here, so each call
        /// asks RMServer again.
        /// </summary>
        public string GenerateHostID()
        {
            try
            {
                return RMServer.GenerateHostID();
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GenerateHostID", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Returns the server's string as is. No null or empty check is applied here.
        /// </summary>
        public string GetCloudEnvironmentId()
        {
            try
            {
                return RMServer.GetCloudEnvironmentId();
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GetCloudEnvironmentId", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Forwards the request object and the raw capabilityResponse bytes together. No length or
        /// null check happens here.
        /// </summary>
        public void EnableFeature(FeatureRequestObject referenceReq, byte[] capabilityResponse)
        {
            try
            {
                RMServer.EnableFeature(referenceReq, capabilityResponse);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:EnableFeature", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// AID and count are passed to the server unchanged. The FeatureRequestObject it returns is
        /// the same type that EnableFeature and CancelFeatureRequest accept.
        /// </summary>
        public FeatureRequestObject GenerateFeatureRequest(string AID, int count)
        {
            try
            {
                return RMServer.GenerateFeatureRequest(AID, count);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:GenerateFeatureRequest", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }

        /// <summary>
        /// Takes a FeatureRequestObject of the kind GenerateFeatureRequest returns. Like
        /// EnableFeature, it returns nothing and reports failure only by throwing.
        /// </summary>
        public void CancelFeatureRequest(FeatureRequestObject referenceRequest)
        {
            try
            {
                RMServer.CancelFeatureRequest(referenceRequest);
            }
            catch (Exception exception)
            {
                Logger.Log("Method:CancelFeatureRequest", exception);
                CommonExceptionHelper.ConvertExceptiontAndThrow(exception);
                throw new LegacyCommonException(CommonErrorCode.SystemCallException, this.genericErrorMessage, exception);
            }
        }
        #endregion
    }
}
