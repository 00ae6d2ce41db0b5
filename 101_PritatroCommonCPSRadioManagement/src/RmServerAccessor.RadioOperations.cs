/*
 * Client-side wrappers that forward radio, package, template, matrix-key and configuration
 * operations to the RMServer member of this partial class and return what it returns. Every method
 * follows one pattern: it calls the server inside a try, and on any exception it logs it with a
 * method tag, passes it to CommonExceptionHelper.ConvertExceptiontAndThrow, and then throws a
 * LegacyCommonException built from ClientInternalErrorCode and genericErrorMessage. Several
 * operations first pack their arguments into batch-job parameter objects keyed by a batch-job
 * container Guid, often with a serial number as the job description. The two radio-list fetches
 * split large Guid lists into fixed-size pages, call the server once per page and join the
 * results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;

using BatchJobParameterBase = Pritatro.CommonCPS.Server.EntityModel.BatchJobParameterBase;
using DeleteRadioBatchJobParameter = Pritatro.CommonCPS.Server.EntityModel.DeleteRadioBatchJobParameter;
using Pritatro.CommonCPS.Server.RMServerContract;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Returns the server's temporary radio built from the given one. Nothing is cached or
        /// changed on this side.
        /// </summary>
        public Radio CreateTempRadioForCompare(Radio radio)
        {
            try
            {
                return RMServer.CreateTempRadioForCompare(radio);
            }
            catch (Exception ex)
            {
                // The exception is logged before conversion, so the original exception and its
                // stack are recorded whatever the helper throws afterwards.
                Logger.Log("Method:CreateTempRadioForCompare", ex);
                // If this helper throws, its exception is what the caller sees and the next line
                // is not reached.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // This line runs only when the helper returns. It also lets the method compile,
                // because a catch block in a value-returning method must not fall through. The
                // original exception is kept as the inner exception.
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #region Import Radio

        /// <summary>
        /// Sends a radio import batch job and returns the server's summary, which may be null. A
        /// null para throws at the first line, outside the try, so that exception reaches the
        /// caller without conversion.
        /// </summary>
        public RadioSummaryDTO ImportRadio(ImportRadioBatchJobParameter para)
        {
            var radio = para.Radio;
            if(radio != null)
            {
                // These diagnostic markers are written at Error level whenever their condition
                // holds, so they also show up in the RMC log for ordinary imports.
                Pritatro.Common.LogUtility.LogManager.GetLogger(LoggerName.RMCLoggerName).Error("radio para is not null");
            }
            // The && chain stops at the first null member. A radio without a working codeplug,
            // configuration or DBNode therefore skips this marker instead of throwing.
            if(radio != null && radio.WorkingCodeplug!= null && radio.WorkingCodeplug.Configuration != null && radio.WorkingCodeplug.Configuration.DBNode!=null)
            {
                Pritatro.Common.LogUtility.LogManager.GetLogger(LoggerName.RMCLoggerName).Error("config and DBNode is not null");
            }
            RadioSummaryDTO svrRadio = null;
            try
            {
                // Only the server call is guarded. Exceptions from the logging lines around it are
                // not converted.
                svrRadio = RMServer.ImportBatchRadio(para);

            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
            // Each outcome writes its own marker, and the result is returned unchanged either way,
            // so callers must handle null.
            if (svrRadio != null)
            {
                Pritatro.Common.LogUtility.LogManager.GetLogger(LoggerName.RMCLoggerName).Error("return radio is not null");
            }
            else
            {
                Pritatro.Common.LogUtility.LogManager.GetLogger(LoggerName.RMCLoggerName).Error("return radio is null");
            }
            return svrRadio;
        }

        #endregion

        #region Update Codeplug Password

        public RadioSummaryDTO UpdateCodeplugPassword(PasswordInfo pwdInfo, ValidateEntitySet set)
        {
            try
            {
                // The password info and validation set are forwarded unchanged, and the server's
                // summary is returned as is.
                return RMServer.UpdateCodeplugPassword(pwdInfo, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method UpdateCodeplugPassword", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion

        #region Add Radio

        public RadioSummaryDTO AddRadio(Radio newRadio)
        {
            try
            {
                // The new radio goes to the server as given, and the summary the server creates is
                // returned.
                return RMServer.AddRadio(newRadio);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
        #region UpgradeAPXTemplateLanguagePack
        /// <summary>
        /// The container Guid, language pack Guid and both lists are forwarded unchanged. Any
        /// pairing between entitySummaryList and validateSetList is left to the server.
        /// </summary>
        public TemplateSummary UpgradeAPXTemplateLanguagePack(Guid batchJobContainerUuid,
            EntitySummary templateInfo, Guid LPGuid, List<EntitySummary> entitySummaryList,
            List<ValidateEntitySet> validateSetList)
        {
            try
            {
                return RMServer.UpgradeAPXTemplateLanguagePack(batchJobContainerUuid, templateInfo, LPGuid, entitySummaryList, validateSetList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpgradeAPXTemplateLanguagePack", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
        #region Delete Package

        public bool DeletePackage(Guid batchJobContainerUuid, EntitySummary packageUuid,
            ValidateEntitySet entitySetList)
        {
            try
            {
                // This maps to the server's DeleteBatchPackage, and its bool result is returned
                // directly.
                return RMServer.DeleteBatchPackage(batchJobContainerUuid, packageUuid, entitySetList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeletePackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Cancel Job
        public RadioSummaryDTO CancelJob(Guid batchJobContainerUuid, EntitySummary entitySummary,
            ValidateEntitySet validateSet)
        {
            try
            {
                // The parameter object is built inside the try, so a failure in its constructor
                // goes through the same logging and conversion as a server failure.
                var para = new CancelJobBatchJobParameter(batchJobContainerUuid, entitySummary, validateSet);

                return RMServer.CancelJob(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CancelJob", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
        #region Complete Job
        public RadioSummaryDTO CompleteJob(Guid batchJobContainerUuid, EntitySummary entitySummary,
            ValidateEntitySet validateSet)
        {
            try
            {
                // This mirrors CancelJob: the same three arguments are wrapped in a
                // CompleteJobBatchJobParameter before the server call.
                var para = new CompleteJobBatchJobParameter(batchJobContainerUuid, entitySummary, validateSet);

                return RMServer.CompleteJob(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CompleteJob", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Get Radio List

        /// <summary>
        /// Fetches radios in pages of at most 1000 ids and joins each page's results in page order.
        /// A null radioIdList fails at the Count check inside the try, so that error is logged and
        /// converted.
        /// </summary>
        public IList<Radio> GetRadioList(IList<Guid> radioIdList, bool isDeep = false)
        {
            // The page size is fixed here. Unlike the validation fetch, callers cannot change it.
            int pageSize = 1000;
            int pageCount = 0;

            var radioList = new List<Radio>();
            try
            {
                // pageCount stays 0 for lists of 1000 ids or fewer, which selects the single-call
                // path below. For example, 2500 ids give 2500/1000 = 2 with remainder 500, so
                // pageCount becomes 3.
                if (radioIdList.Count > pageSize)
                {
                    pageCount = radioIdList.Count / pageSize;
                    if (radioIdList.Count % pageSize != 0)
                    {
                        pageCount++;
                    }
                }
                var pageList = new List<List<Guid>>();
                // With 2500 ids the three pages cover indexes 0–999, 1000–1999 and 2000–2499. The
                // last page holds only the remainder.
                for (var count = 0; count < pageCount; count++)
                {
                    var pageRadioIdList = new List<Guid>();
                    var index = count * pageSize;
                    var i = 0;
                    // Each page scans radioIdList from the start and keeps the ids whose position
                    // falls in [index, index + pageSize). Building all pages therefore costs more
                    // as the list grows.
                    foreach (var radioId in radioIdList)
                    {
                        if (i >= index && i < index + pageSize)
                        {
                            pageRadioIdList.Add(radioId);
                        }
                        // The scan stops soon after the page's end is passed, so later positions
                        // are not visited for earlier pages.
                        if (i > index + pageSize)
                        {
                            break;
                        }
                        i++;
                    }
                    pageList.Add(pageRadioIdList);
                }
                // An empty list also takes this path and is sent to the server in one call.
                if (pageCount == 0)
                {
                    var getRadioList = RMServer.GetRadioList(radioIdList, isDeep);
                    radioList.AddRange(getRadioList);
                }
                else
                {
                    foreach (var pageRadioIdList in pageList)
                    {
                        // Pages are fetched one after another. If one page fails, the whole method
                        // throws and the radios already gathered are discarded.
                        var getRadioList = RMServer.GetRadioList(pageRadioIdList, isDeep);
                        radioList.AddRange(getRadioList);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioList", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
            return radioList;
        }

        #endregion

        #region Get Radios For Validation

        /// <summary>
        /// Works like GetRadioList, but callers can set the page size, which defaults to 50. For
        /// example, 120 ids give 2 full pages plus a remainder of 20, so there are 3 calls. With
        /// pageSize 0 and a non-empty list, the division throws inside the try and that exception
        /// is converted.
        /// </summary>
        public IList<Radio> GetRadiosForOtarProfileValidation(IList<Guid> radioIdList, int pageSize = 50)
        {
            var pageCount = 0;
            var radioList = new List<Radio>();
            try
            {
                // Lists no longer than pageSize skip paging and go to the server in one call,
                // including an empty list.
                if (radioIdList.Count > pageSize)
                {
                    pageCount = radioIdList.Count / pageSize;
                    if (radioIdList.Count % pageSize != 0)
                    {
                        pageCount++;
                    }
                }
                if (pageCount == 0)
                {
                    var getRadioList = RMServer.GetRadiosForOtarProfileValidation(radioIdList);
                    radioList.AddRange(getRadioList);

                }
                else
                {
                    // The page lists are built only on the paging path. Each page uses the same
                    // start-to-end scan as GetRadioList.
                    var pageList = new List<List<Guid>>();
                    for (var count = 0; count < pageCount; count++)
                    {
                        var pageRadioIdList = new List<Guid>();
                        var index = count * pageSize;
                        var i = 0;
                        foreach (var radioId in radioIdList)
                        {
                            if (i >= index && i < index + pageSize)
                            {
                                pageRadioIdList.Add(radioId);
                            }
                            if (i > index + pageSize)
                            {
                                break;
                            }
                            i++;
                        }
                        pageList.Add(pageRadioIdList);
                    }
                    foreach (var pageRadioIdList in pageList)
                    {
                        // Results are appended in page order, so the combined list follows the
                        // order in which the pages were requested.
                        var getRadioList = RMServer.GetRadiosForOtarProfileValidation(pageRadioIdList);
                        radioList.AddRange(getRadioList);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadiosForOtarProfileValidation", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
            return radioList;
        }

        #endregion

        #region Get Radio

        public Radio GetRadio(Guid radioId, bool isDeep = false)
        {
            try
            {
                // isDeep is passed through unchanged. What a deep fetch includes is decided by the
                // server.
                return RMServer.GetRadio(radioId, isDeep);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
        #region TemplateSummary SelectLanguagePacksForPCR.
        public TemplateSummary SelectLanguagePacksForPCR(Guid batchJobContainerUuid, EntitySummary templateInfo, List<Guid> selectedLanguagePacks,
            List<EntitySummary> entitySummaryList, List<ValidateEntitySet> validateSetList)
        {
            try
            {
                // The selected language pack Guids and both lists are forwarded unchanged,
                // together with the container Guid.
                return RMServer.SelectLanguagePacksForPCR(batchJobContainerUuid, templateInfo, selectedLanguagePacks, entitySummaryList, validateSetList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SelectLanguagePacksForPCR", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
        #region Import Package

        public Package ImportPackage(Package packageReq)
        {
            try
            {
                // The server's Package is returned, not the request object passed in.
                return RMServer.ImportPackage(packageReq);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public void ImportTTSes(List<TTSUpload> ttses)
        {
            try
            {
                // Even with no return value, the catch still ends in a throw, so a failed TTS
                // import always surfaces to the caller.
                RMServer.ImportTTSes(ttses);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportTTSes", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public PackageSummary ImportBatchPackage(Guid batchJobContainerUuid, Package package, string jobDescription)
        {
            try
            {
                // The job description is set through the initializer after the parameter is
                // constructed, and it travels with the batch job to the server.
                var para = new ImportPackageBatchJobParameter(batchJobContainerUuid, package) {JobDescription = jobDescription};

                return RMServer.ImportBatchPackage(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportBatchPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public PackageSummary ImportBatchAstroFirmware(Guid batchJobContainerUuid, IList<ASTROFirmware> packages, string jobDescription)
        {
            try
            {
                // The same parameter type is built here, from a firmware list instead of a single
                // package. This path logs under the ImportBatchPackage tag, so searching the log
                // for that tag finds both methods.
                var para = new ImportPackageBatchJobParameter(batchJobContainerUuid, packages) { JobDescription = jobDescription };

                return RMServer.ImportBatchAstroFirmware(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ImportBatchPackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public Package PackageExist(Package software)
        {
            try
            {
                // The server's answer is returned as is.
                return RMServer.PackageExist(software);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:PackageExist", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Update
        public PackageSummary UpdatePackage(PackageSummary summary, PackageColumns column)
        {
            try
            {
                // The column argument is forwarded with the summary, and the server's updated
                // summary is returned.
                return RMServer.UpdatePackage(summary, column);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdatePackage", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region EditTemplate
        public TemplateSummary EditTemplate(Guid templateUuid, IList<KeyValuePair<TemplateFieldType, object>> fieldValues, ValidateEntitySet entitySet)
        {
            try
            {
                // This maps to the server's EditTemplateFields. Each field type is paired with its
                // new value, and the pairs are sent in the order given.
                return RMServer.EditTemplateFields(templateUuid, fieldValues, entitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditTemplate", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        //Save
        public TemplateSummary SaveTemplate(Template temp, ValidateEntitySet entitySet)
        {
            try
            {
                // The whole template is sent with its validation set, and the server's resulting
                // summary is returned.
                return RMServer.SaveTemplate(temp, entitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SaveTemplate", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Delete Device
        public bool DeleteDevice(Guid batchJobContainerUuid, Radio device, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // A null device fails here inside the try, so that error is logged and converted.
                // The device's serial number becomes the job description.
                var para = new DeleteRadioBatchJobParameter(batchJobContainerUuid, device.Uuid, validateEntitySet)
                {
                    JobDescription = device.SerialNumber
                };

                return RMServer.DeleteRadio(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteDevice", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region MatrixKey
        //Create
        public MatrixKey AddMatrixKey(MatrixKey key)
        {
            try
            {
                // The server's key is returned, not the key object passed in.
                return RMServer.AddMatrixKey(key);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddMatrixKey", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        //Delete
        public bool DeleteMatrixKey(Guid batchJobContainerUuid, MatrixKey key)
        {
            try
            {
                // The key is deleted within the given batch-job container, and the server's bool
                // result is returned.
                return RMServer.DeleteMatrixKey(batchJobContainerUuid, key);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteMatrixKey", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Discard Radio Changes
        public RadioSummaryDTO DiscardCodeplugAndRadioFeatureChanges(Guid? batchJobContainerUuid, Guid radioUuid, string serialNumber, ValidateEntitySet set,List<RadioFeature> originalRadioFeature)
        {
            try
            {
                // A missing container Guid is sent as Guid.Empty. The original radio features
                // travel with the job, and the serial number becomes its description.
                var para = new DiscardCPRFChangesBatchJobParameter(!batchJobContainerUuid.HasValue ? Guid.Empty : batchJobContainerUuid.Value, radioUuid, set, originalRadioFeature) { JobDescription = serialNumber };

                return RMServer.DiscardCodeplugAndRadioFeatureChanges(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DiscardCodeplugAndRadioFeatureChanges", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO DiscardCodeplugChanges(Guid? batchJobContainerUuid, Guid radioUuid, string serialNumber, ValidateEntitySet set)
        {
            try
            {
                // Same as the method above, but only codeplug changes are discarded, so no radio
                // feature list is sent.
                var para = new DiscardCPChangesBatchJobParameter(!batchJobContainerUuid.HasValue ? Guid.Empty : batchJobContainerUuid.Value, radioUuid, set) { JobDescription = serialNumber };

                return RMServer.DiscardCodeplugChanges(para);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DiscardCodeplugChanges", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Reset

        public RadioSummaryDTO Reset(Guid radioUuid, int? RadioID, int? CAI, string password, LinkType? linkType, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // RadioID, CAI and linkType are nullable and are forwarded as given, nulls
                // included.
                return RMServer.Reset(radioUuid, RadioID, CAI, password, linkType, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:Reset", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion

        #region EditKey

        public MatrixKey EditMatrixKey(Guid keyUuid, MatrixKeyType keyType, MatrixKey key, List<KeyFieldType> fieldTypes, ValidateEntitySet set)
        {
            try
            {
                // This maps to the server's EditKey. fieldTypes lists the fields of key that the
                // edit is meant to change.
                return RMServer.EditKey(keyUuid, keyType, key, fieldTypes, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditMatrixKey", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion

        #region EditConfiguration
        public ConfigurationViewSummary EditConfiguration(Guid configUuid, IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // This maps to the server's EditConfigurationSummaries. The field/value pairs are
                // forwarded in the order given.
                return RMServer.EditConfigurationSummaries(configUuid, fieldValues, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditConfiguration", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion
    }
}
