/*
 * Forwards SAC and TGSA record edits, CSV imports, site-selection batches, license and feature
 * queries, radio package and certificate operations, and database-upgrade steps to the RMServer
 * object, returning its result unchanged. Most members make that call inside a try block. Its
 * catch logs the exception under a "Method:" tag and passes it to
 * CommonExceptionHelper.ConvertExceptiontAndThrow. If that helper returns, the catch throws a
 * LegacyCommonException with the ServiceGeneral code and genericErrorMessage, keeping the original
 * as the inner exception. A few read-only queries call the server with no handler, so their
 * exceptions reach the caller as raised. Two private handlers react to closed connections by
 * clearing the connection flags or dropping the service-management reference, and nothing else
 * here keeps state between calls.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Edit a single SAC record
        /// </summary>
        /// <param name="sacRecord"></param>
        /// <param name="changedFieldValePair"></param>
        /// <param name="validateEntitySet"></param>
        /// <returns></returns>
        public SACRecordSummary EditSACRecord(SACRecord sacRecord, IList<KeyValuePair<SACRecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet)
        {
            // The try covers only the server call, and no work is done before or after it, so the
            // summary returned is exactly what the server produced.
            try
            {
                // The record and the changed field/value pairs are forwarded as given; no pair is
                // checked or filtered here, so an empty list or duplicate field keys reach the
                // server unchanged.
                return RMServer.EditSACRecord(sacRecord, changedFieldValePair, validateEntitySet);
            }
            catch (Exception ex)
            {
                // Logging comes before conversion so the raw exception is recorded even when the
                // helper replaces it with another exception type.
                Logger.Log("Method:EditSACRecord", ex);
                // If the helper throws, its exception is what the caller sees and the next line
                // never runs.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // Reached only when the helper returns without throwing; wrapping ex as the inner
                // exception keeps the server's stack trace while the caller gets one general error
                // code.
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Batch form of EditSACRecord: batchJobContainerUuid is passed to the server's batch
        /// member unchanged, with no check on its value here.
        /// </summary>
        public SACRecordSummary EditSACRecordBat(Guid batchJobContainerUuid,
            SACRecord sacRecord,
            IList<KeyValuePair<SACRecordFieldType, object>> changedFieldValePair,
            ValidateEntitySet validateEntitySet)
        {
            try
            {
                // The return value is the server's summary as is; this accessor adds no merging of
                // batch results.
                return RMServer.EditSACRecordBat(batchJobContainerUuid, sacRecord, changedFieldValePair, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditSACRecord", ex);
                // Same conversion step as the non-batch edit, so both variants surface errors to
                // callers in the same shape.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// To import from csv, user needs to select system forstly
        /// </summary>
        /// <param name="csvRequest"></param>
        /// <param name="validateEntitySet"></param>
        /// <returns></returns>
        public SACRecordSummary ImportSACFromCSV(Guid batchJobContainerUuid, ImportSACFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
        {
            // No CSV reading happens here; the request object and the batch id go to the server
            // whole, so any parsing or row errors come back through the catch below.
            try
            {
                return RMServer.ImportSACFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
            }
            catch (Exception ex)
            {
                // The caught exception from a failed import is logged before conversion, so the
                // log keeps the server's original message even if the caller only sees the general
                // error.
                Logger.Log("Method:ImportSACFromCSV", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns the server's count for one system; nothing is cached, so each call reaches the
        /// server again.
        /// </summary>
        public int GetALLTGSARecordsCount(Guid systemUUID)
        {
            try
            {
                // A failure here is never turned into a zero count; it always leaves through the
                // catch as an exception.
                return RMServer.GetALLTGSARecordsCount(systemUUID);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetALLTGSARecordsCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// startIndex and count are passed through unchecked, so negative or oversized values are
        /// left for the server to handle rather than rejected here.
        /// </summary>
        public List<TGSARecord> GetALLTGSARecords(Guid systemUUID, int startIndex, int count)
        {
            try
            {
                // The list object comes straight from the server; this method neither copies nor
                // sorts it.
                return RMServer.GetALLTGSARecords(systemUUID, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetALLTGSARecords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Looks records up by the numeric talk group within one system; the id is not
        /// range-checked here.
        /// </summary>
        public List<TGSARecord> GetTGSARecordsByTalkGroupID(Guid systemUuid, int talkGroupID)
        {
            try
            {
                return RMServer.GetTGSARecordsByTalkGroupID(systemUuid, talkGroupID);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetTGSARecordsByTalkGroupID", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Fetches every site selection of the given system in one call; no paging parameters exist
        /// on this member.
        /// </summary>
        public List<TGSASiteSelection> GetAllTGSASiteSelection(Guid systemUUID)
        {
            try
            {
                // A caller that needs only selections for certain records must filter this list
                // itself.
                return RMServer.GetAllTGSASiteSelection(systemUUID);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetAllTGSASiteSelection", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// The list returned is whatever the server sends back for the delete request; this method
        /// does not compare it with the input list.
        /// </summary>
        public List<TGSARecord> DeleteTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> tgsaRecords)
        {
            try
            {
                // The batch id and the records are forwarded together, so the deletion is tied to
                // that batch container by the server call, not by code here.
                return RMServer.DeleteTGSARecords(batchJobContainerUuid, tgsaRecords);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteTGSARecords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// The target system is given separately from the records, so each added record need not
        /// carry it for this call to be made.
        /// </summary>
        public List<TGSARecord> AddTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> addTGSAs, Guid sysUUID)
        {
            try
            {
                // Returned records come from the server, so callers should use them rather than
                // the input list when they need server-assigned values.
                return RMServer.AddTGSARecords(batchJobContainerUuid, addTGSAs, sysUUID);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddTGSARecords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Unlike EditSACRecord, the record is named by its UUID only, with the changed field/value
        /// pairs sent alongside.
        /// </summary>
        public TGSARecord EditTGSARecord(Guid tgsaRecordUuid, IList<KeyValuePair<TGSARecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // Validation inputs travel in validateEntitySet; this method performs no
                // validation of its own.
                return RMServer.EditTGSARecord(tgsaRecordUuid, changedFieldValePair, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditTGSARecord", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Batch variant of EditTGSARecord; the only added input is the batch container id,
        /// forwarded as is.
        /// </summary>
        public TGSARecord EditTGSARecordBat(Guid batchJobContainerUuid, Guid tgsaRecordUuid, IList<KeyValuePair<TGSARecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // Errors follow the same log, convert, then wrap path as every other wrapped
                // member.
                return RMServer.EditTGSARecordBat(batchJobContainerUuid, tgsaRecordUuid, changedFieldValePair, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditTGSARecordBat", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// To import from csv, user needs to select system forstly
        /// </summary>
        /// <param name="csvRequest"></param>
        /// <param name="validateEntitySet"></param>
        /// <returns></returns>
        public TGSARecord ImportTGSAFromCSV(Guid batchJobContainerUuid, ImportTGSAFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
        {
            // Returns a single TGSARecord, unlike the SAC import, which returns a summary; the
            // shape is set by the server member called.
            try
            {
                return RMServer.ImportTGSAFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
            }
            catch (Exception ex)
            {
                // Logging uses this method's own name as the tag.
                Logger.Log("Method:ImportTGSAFromCSV", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Batch set site selection for multiple SAC records
        /// </summary>
        /// <param name="sacSiteSelections"></param>
        /// <returns></returns>
        public bool UpdateSACSiteSelectionBatch(List<SACSiteSelection> sacSiteSelections)
        {
            try
            {
                // The public name says Update but the server member called is
                // EditSACSiteSelectionBatch; the bool result is passed back untouched.
                return RMServer.EditSACSiteSelectionBatch(sacSiteSelections);
            }
            catch (Exception ex)
            {
                // The log tag matches the public name, not the server member, so log searches
                // should use UpdateSACSiteSelectionBatch.
                Logger.Log("Method:UpdateSACSiteSelectionBatch", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Batch set site selection for multiple TGSA records
        /// </summary>
        /// <param name="tgsaSiteSelections"></param>
        /// <returns></returns>
        public bool UpdateTGSASiteSelectionBatch(List<TGSASiteSelection> tgsaSiteSelections)
        {
            try
            {
                // The TGSA counterpart of the SAC batch above, forwarding to the server's
                // EditTGSASiteSelectionBatch and returning its bool.
                return RMServer.EditTGSASiteSelectionBatch(tgsaSiteSelections);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdateTGSASiteSelectionBatch", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        /// <summary>
        /// License-related feature info is read from the server on every call; nothing is kept
        /// locally.
        /// </summary>
        public IList<RadioManagementLicenseInfo> GetRadioManagementFeature()
        {
            try
            {
                // The IList is the server's instance, returned as is.
                return RMServer.GetRadioManagementFeature();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioManagementFeature", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        /// <summary>
        /// Bytes come from the server's GetLicense member and are returned raw; no decoding or
        /// checking of the content happens here.
        /// </summary>
        public byte[] GetAppLicenses()
        {
            try
            {
                return RMServer.GetLicense();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRegisteredAppLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Lists the feature summaries exactly as the server reports them.
        /// </summary>
        public List<ApplicationFeatureSummary> ListApplicationFeatureSummaries()
        {
            try
            {
                return RMServer.ListApplicationFeatureSummaries();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListApplicationFeatureSummaries", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Only the comment text of the named feature is sent for change; the updated summary comes
        /// back from the server.
        /// </summary>
        public ApplicationFeatureSummary UpdateApplicationFeatureComments(string featureName, string comments, ValidateEntitySet set)
        {
            try
            {
                // featureName and comments are forwarded without trimming or null checks, so empty
                // or null strings reach the server.
                return RMServer.UpdateApplicationFeatureComments(featureName, comments, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdateApplicationFeatureComments", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Every nullable setting is forwarded as given; a null argument stays null, and no default
        /// is put in its place here.
        /// </summary>
        public RadioSummaryDTO QueryAndUpdateRadio(Guid batchJobContainerUuid, Guid radioUuid, int? keyType, int? systemOwnerKeyId, bool? writeProtected, bool? askRequired, ValidateEntitySet validateEntitySet)
        {
            try
            {
                // The batch id, radio id and validation set go with the settings in one server
                // call, so all changes share one round trip.
                return RMServer.QueryAndUpdateRadio(batchJobContainerUuid, radioUuid, keyType, systemOwnerKeyId, writeProtected, askRequired, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CreateActivationRequest_CLL", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Handler for the accessor's connection-closed event; it runs on the thread that raises
        /// that event.
        /// </summary>
        private void ServerAccessor_ConnectionClosed(object sender, EventArgs e)
        {
            // Both the instance flag and the shared RuntimeInfo flag are cleared before any
            // subscriber is told, so handlers see the disconnected state.
            IsConnected = false;
            RuntimeInfo.IsConnected = false;
            // The null-conditional call means nothing fires when no subscriber is attached, and no
            // exception is raised for that case.
            ConnectionClosedFaulted?.Invoke();
        }

        private void ServiceManagement_ConnectionClosed(object sender, EventArgs e)
        {
            // Dropping the reference is this handler's only step; the connection flags above are
            // left as they are.
            rmServiceManagement = null;
        }

        /// <summary>
        /// Query config record summary by config name
        /// </summary>
        /// <param name="configName"></param>
        /// <returns></returns>
        public RecordSummary GetConfigRecordByName(string configName)
        {
            // The set name "Configs" is fixed here, so only the config name varies, and the lookup
            // itself is done by GetSetSummary.
            return GetSetSummary("Configs", configName);
        }

        /// <summary>
        /// Query the language detail info for a given radio
        /// </summary>
        /// <param name="radioUUID">Radio UUID</param>
        /// <returns></returns>
        public List<LanguageDetailInfo> GetRadioLanguagesDetailInfo(Guid radioUUID)
        {
            // No try block wraps this call, so server exceptions reach the caller unlogged and
            // unconverted, unlike the wrapped members.
            return RMServer.GetLPDetailInfo(radioUUID);
        }

        public List<PCRDeviceCertificateDetailInfo> GetRadioPCRDeviceCertificateDetailInfo(Guid radioUUID)
        {
            // Like the language query above, this read has no handler, so exceptions pass straight
            // to the caller.
            return RMServer.GetPCRDeviceCertificatesDetailInfo(radioUUID);
        }

        public RadioSummaryDTO EditPCRDeviceCertificate(Guid radioUuid, Guid deviceCertUuid, Dictionary<string, object> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // Field changes are sent as a name-to-value dictionary; keys are not checked here,
                // so unknown names are left for the server to reject.
                return RMServer.EditPCRDeviceCertificate(radioUuid, deviceCertUuid, fieldValues, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditPCRDeviceCertificate", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }


        /// <summary>
        /// Query the virtual address detail info for the given radio
        /// </summary>
        /// <param name="radioUUID">Radio UUID</param>
        /// <returns></returns>
        public List<VADetailInfo> GetRadioVADetailInfo(Guid radioUUID)
        {
            // Another unwrapped read: any exception from the server call propagates as thrown.
            return RMServer.GetVADetailInfo(radioUUID);
        }

        /// <summary>
        /// General, TELTERA apply and TELTERA update share one parameter shape; only the server member
        /// called differs between them.
        /// </summary>
        public RadioSummaryDTO ApplyGeneralPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets)
        {
            // The package list, type and version string are forwarded unchanged; an empty package
            // list is not rejected here.
            try
            {
                return RMServer.ApplyGeneralPackagesToRadio(batchJobContainerUuid, radioUuid, packageUuids, type, packageVersion, validateEntitySets);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ApplyGeneralPackagesToRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO ApplyTELTERAPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets)
        {
            try
            {
                // Same arguments as ApplyGeneralPackagesToRadio, but the server's TELTERA apply
                // member is called.
                return RMServer.ApplyTELTERAPackagesToRadio(batchJobContainerUuid, radioUuid, packageUuids, type, packageVersion, validateEntitySets);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ApplyTELTERAPackagesToRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO UpdateTELTERAPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets)
        {
            try
            {
                // Same arguments again, but the server's TELTERA update member is called, so
                // choosing apply or update means choosing which of these methods to call.
                return RMServer.UpdateTELTERAPackagesToRadio(batchJobContainerUuid, radioUuid, packageUuids, type, packageVersion, validateEntitySets);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdateTELTERAPackagesToRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        /// <summary>
        /// Returns the server's int as is; its meaning is set by the server member.
        /// </summary>
        public int InitialDBUpradeProcess(DBUpgradeInfo upgradeInfo)
        {
            try
            {
                // The upgrade info object is forwarded whole, with no field checks here.
                return RMServer.InitialDBUpradeProcess(upgradeInfo);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:InitialDBUpradeProcess", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        public IList<DBNode> GetNextInitDNodes(int exceptCount)
        {
            try
            {
                // exceptCount goes to the server unchanged; this method does not check its range.
                return RMServer.GetNextInitDNodes(exceptCount);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetNextInitDNodes", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        public void SaveDBNodeInitStructure(DBNode node)
        {
            try
            {
                // A void call, so success is shown only by the lack of an exception.
                RMServer.SaveDBNodeInitStructure(node);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SaveDBNodeInitStructure", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public DBUpgradeSet GetNextResolvingDBNodes(DBUpgradeResolverSetRequest request)
        {
            try
            {
                // The request object chooses which nodes come back; no filtering of the returned
                // set happens here.
                return RMServer.GetNextResolvingDBNodes(request);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetNextResolvingDBNodes", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public void SaveDBResolverResult(DBResolverSaveData result)
        {
            try
            {
                // Like the other void saves, there is no result to check; failure surfaces only
                // through the catch.
                RMServer.SaveDBResolverResult(result);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SaveDBResolverResult", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        public List<DBNode> GetNextDBUpgradeFinalizingSets(string setType, int count)
        {
            try
            {
                // setType and count are passed through, and the list returned is the server's own.
                return RMServer.GetNextDBUpgradeFinalizingSets(setType, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetNextDBUpgradeFinalizingSets", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public IList<RecordSummary> SaveUpgradeFinalizeSet(BLEditSaveDataArg bllSaveData)
        {
            try
            {
                // The save data is forwarded whole, and the record summaries returned come from
                // the server.
                return RMServer.SaveUpgradeFinalizeSet(bllSaveData);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SaveUpgradeFinalizeSet", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
        public void SetCurrentDataModelVersion(DataModelVersionInfo currentDataModelVersion)
        {
            try
            {
                // Sets the version on the server side only; this accessor keeps no copy of it.
                RMServer.SetCurrentDataModelVersion(currentDataModelVersion);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:SetCurrentDataModelVersion", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public void ReportSetMigrationInProgress(bool reset)
        {
            try
            {
                // The reset flag is passed as given; how the server reads true or false is decided
                // there.
                RMServer.ReportSetMigrationInProgress(reset);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ReportSetMigrationInProgress", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public DateTime? GetSetMigrationLastUpdateTime()
        {
            try
            {
                // The nullable DateTime is returned as is, so null from the server reaches the
                // caller unchanged.
                return RMServer.GetSetMigrationLastUpdateTime();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetSetMigrationLastUpdateTime", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public IList<string> GetUpgradeHandlerParameterRequest(PACType pac,
            DataModelVersionInfo currentDataModelVersion)
        {
            try
            {
                // The parameter names returned can feed the parameters dictionary of
                // RunDBUpgradeHandler; this accessor does not connect the two calls itself.
                return RMServer.GetUpgradeHandlerParameterRequest(pac, currentDataModelVersion);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetUpgradeHandlerParameterRequest", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }

        public void RunDBUpgradeHandler(PACType pac, DataModelVersionInfo currentDataModelVersion, Dictionary<string, object> parameters)
        {
            try
            {
                // The dictionary is forwarded without checking its keys against
                // GetUpgradeHandlerParameterRequest, so a missing or extra entry reaches the
                // server unchanged.
                RMServer.RunDBUpgradeHandler(pac, currentDataModelVersion, parameters);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:RunDBUpgradeHandler", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ServiceGeneral, genericErrorMessage, ex);
            }
        }
    }
}
