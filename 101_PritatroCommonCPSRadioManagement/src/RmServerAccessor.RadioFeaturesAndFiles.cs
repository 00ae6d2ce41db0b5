/*
 * Passes client requests to the RM server through RMServer. The requests cover radio feature
 * summaries, counts and row indexes, feature comment updates, feature recovery and restore,
 * template and package listings, and file upload and download. Most methods wrap a single server
 * call in the same handling: log the exception, hand it to
 * CommonExceptionHelper.ConvertExceptiontAndThrow, then throw a LegacyCommonException with
 * CannotConnectToServer. The paged list methods take startIndex and count, and each is matched by
 * a count method that takes the same group and featureType filters, so callers can size their
 * pages. Files go up through AddFileEnhancement under a fresh Guid and a SHA-256 hash, and come
 * back in 300 KiB pages that are checked against the stored length.
 */
using CFSUpdateResult = EntityModel.GenericModel.CFSUpdateResult;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.IO;
using System.ServiceModel;
using System.Timers;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Newtonsoft.Json;

using TALVINOR.ModelTiering.Special;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        #region ILicenseService Implementation
        /// <summary>
        /// Returns the request object that the server builds, without inspecting or changing it
        /// here.
        /// </summary>
        public FeatureRequestObject GenerateRecoverRequest()
        {
            try
            {
                // Any exception from the proxy call, including a communication failure, ends up in
                // the catch below.
                return RMServer.GenerateRecoverRequest();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GenerateRecoverRequest", ex);
                // The helper gets the first chance to turn the exception into a typed one. The
                // throw after it runs only if the helper returns; the caller then gets a
                // LegacyCommonException with CannotConnectToServer and genericErrorMessage, with
                // the original kept as the inner exception. The same three steps close most
                // methods below.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of feature summaries for a group, or for no group when groupUuid is
        /// null. startIndex and count go to the server unchanged. GetRadioFeatureCount takes the
        /// same group and featureType, so the two together give a page and the total it belongs to.
        /// </summary>
        public IList<RadioFeatureSummary> GetRadioFeatures(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListRadioFeatureSummary(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// CMSC version of the paged summary list. GetCMSCRadioFeatureCount gives the matching
        /// total for the same group and featureType.
        /// </summary>
        public IList<RadioFeatureSummary> GetCMSCFeatures(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListCMSCRadioFeatureSummary(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCMSCFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total number of features for the group and type, matching the pages from
        /// GetRadioFeatures. GetRadioFeaturesCount below makes the same server call.
        /// </summary>
        public int GetRadioFeatureCount(Guid? groupUuid, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total that matches the pages from GetCMSCFeatures.
        /// </summary>
        public int GetCMSCRadioFeatureCount(Guid? groupUuid, int featureType = 0)
        {
            try
            {
                return RMServer.GetCMSCRadioFeatureCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureCMSCCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Forwards to the same server call, GetRadioFeatureDetailsByFeature, as the method below,
        /// so the two return the same results for the same arguments.
        /// </summary>
        public List<RadioFeatureSummary> GetRadioFeatureDetailsByCMSCFeature(Guid? groupUuid,
            int startIndex, int count, int featureName, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureDetailsByFeature(groupUuid, startIndex, count, featureName, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureDetailsByCMSCFeature", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of per-radio detail rows for the feature identified by the integer
        /// featureName, filtered by group and featureType.
        /// </summary>
        public List<RadioFeatureSummary> GetRadioFeatureDetailsByFeature(Guid? groupUuid,
            int startIndex, int count, int featureName, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureDetailsByFeature(groupUuid, startIndex, count, featureName, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total number of detail rows for the same group, featureName and featureType, used to
        /// page GetRadioFeatureDetailsByFeature.
        /// </summary>
        public int GetRadioFeatureDetailsByFeatureCount(Guid? groupUuid,
            int featureName, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureDetailsByFeatureCount(groupUuid, featureName, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of summaries grouped by feature, for the same group and type filters as
        /// the other list calls.
        /// </summary>
        public IList<RadioFeatureSummary> ListRadioFeatureSummaryByFeature(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListRadioFeatureSummaryByFeature(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of summaries grouped by radio. The overload further down with the same
        /// name takes no paging arguments and returns a count instead.
        /// </summary>
        public IList<RadioFeatureSummary> ListRadioFeatureSummaryByRadio(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListRadioFeatureSummaryByRadio(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of summaries grouped by CMSC feature.
        /// GetRadioFeatureSummaryByCMSCFeatureCount gives the matching total.
        /// </summary>
        public IList<RadioFeatureSummary> ListRadioFeatureSummaryByCMSCFeature(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListRadioFeatureSummaryByCMSCFeature(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListRadioFeatureSummaryByCMSCFeature", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns every feature summary for a single radio, identified by a non-nullable Guid,
        /// with no paging.
        /// </summary>
        public IList<RadioFeatureSummary> GetRadioFeatureDetailsByRadio(Guid radioUuid, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureDetailsByRadio(radioUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenses", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total number of by-radio summary rows for the group and type, used to page
        /// ListRadioFeatureSummaryByRadio.
        /// </summary>
        public int GetRadioFeatureSummaryByRadioCount(Guid? groupUuid,
             int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureSummaryByRadioCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureSummaryByRadioCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total number of rows for the CMSC-grouped summary.
        /// </summary>
        public int GetRadioFeatureSummaryByCMSCCount(Guid? groupUuid,
             int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureSummaryByCMSCCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureSummaryByCMSCCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// This overload has no startIndex or count and returns an int. It forwards to the server's
        /// by-feature summary count, so it sizes the pages of ListRadioFeatureSummaryByFeature.
        /// </summary>
        public int ListRadioFeatureSummaryByRadio(Guid? groupUuid, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureSummaryByFeatureCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListRadioFeatureSummaryByRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Total that matches the pages from ListRadioFeatureSummaryByCMSCFeature.
        /// </summary>
        public int GetRadioFeatureSummaryByCMSCFeatureCount(Guid? groupUuid,
             int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureSummaryByCMSCFeatureCount(groupUuid, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioFeatureSummaryByCMSCFeatureCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Makes the same server call as GetRadioFeatureCount, with the group argument under a
        /// different name.
        /// </summary>
        public int GetRadioFeaturesCount(Guid? groupUUID, int featureType = 0)
        {
            try
            {
                return RMServer.GetRadioFeatureCount(groupUUID, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicensesCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// try to calculate the RadioLicense Row index
        /// </summary>
        /// <param name="groupUUID"></param>
        /// <param name="RadioLicenseUuid"></param>
        /// <param name="searchString"></param>
        /// <param name="orderByOptions"></param>
        /// <returns>RadioLicense Row index. -1 indicate not found</returns>
        public int GetRadioFeatureIndex(Guid? groupUUID,Guid RadioLicenseUuid, string searchString, OrderByOption[] orderByOptions)
        {
            try
            {
                // orderByOptions is converted to a list before the call, so a null array raises
                // inside the try and leaves through the same conversion path as a server failure.
                // The server's row index is cast to int before it is returned.
                return (int)RMServer.GetRadioFeatureSummaryRowIndex(groupUUID,RadioLicenseUuid, searchString, orderByOptions.ToList());

            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenseIndex", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Sends the new comment text for a single feature record, identified by its Guid, to the
        /// server. Nothing is returned.
        /// </summary>
        public void UpdateRadioFeatureComments(Guid radioFeatureUuid, string comments)
        {
            try
            {
                RMServer.UpdateRadioFeatureComments(radioFeatureUuid, comments);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenseIndex", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Sends comment text that is not tied to any radio or feature Guid. The server method it
        /// calls is UpdateAppLicenseComments.
        /// </summary>
        public void UpdateAppFeatureComments(string comments)
        {
            try
            {
                RMServer.UpdateAppLicenseComments(comments);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRadioLicenseIndex", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns one page of summaries for the CMSC view, paged like the other list methods.
        /// </summary>
        public IList<RadioFeatureSummary> ListRadioFeatureSummaryByCMSC(Guid? groupUuid,
            int startIndex, int count, int featureType = 0)
        {
            try
            {
                return RMServer.ListRadioFeatureSummaryByCMSC(groupUuid, startIndex, count, featureType);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListRadioFeatureSummaryByCMSC", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        public void ResetRadioFeatures(Guid radioId, List<RadioFeatureRequest> features, bool toOverride)
        {
        }

        public void UpgradeRadioFeatures(Guid radioId, List<RadioFeatureRequest> features)
        {
        }

        /// <summary>
        /// Returns the server's CFSUpdateResult to the caller. Unlike most methods here, it handles
        /// server faults separately from other exceptions.
        /// </summary>
        public CFSUpdateResult RecoverRadioFeatures(Guid radioId, List<RadioFeatureRequest> features, byte[] targetFlashCode, byte[] capacityResponse)
        {
            try
            {
                // targetFlashCode and capacityResponse are passed through as raw bytes; no length
                // or content check is made here.
                return RMServer.RecoverRadioFeatures(radioId, features, targetFlashCode, capacityResponse);
            }
            catch (FaultException<CommonExceptionData> ex)
            {
                Logger.Log("Method:RecoverRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:RecoverRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Sends the feature list for one radio to the server's restore call. Nothing is returned,
        /// so any failure reaches the caller only as an exception.
        /// </summary>
        public void RestoreRadioFeatures(Guid radioId, List<RadioFeatureRequest> features)
        {
            try
            {
                RMServer.RestoreRadioFeatures(radioId, features);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:RestoreRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Returns a CFSUpdateResult. isSubmit, response and batchJobContainerUuid go to
        /// RestoreLicenseToCMSC unchanged.
        /// </summary>
        public CFSUpdateResult RestoreCMSCFeatures(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid)
        {
            try
            {
                return RMServer.RestoreLicenseToCMSC(radioUuid, featureList, isSubmit, response, batchJobContainerUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:RestoreRadioFeatures", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        public void SubmitRadioFeatures(Guid radioId, List<RadioFeatureRequest> features, byte[] targetFlashCode, LicenseFrom licenseFrom)
        {
        }

        #endregion

        #region IDataProfiileOperation Implementation
        [Obsolete]
        public int GetASTRODataProfileCount(Guid? groupUUID, string searchString)
        {
            try
            {
                // The server's count is cast to int. searchString goes to the server as given, so
                // filtering is done on the server side.
                return (int)RMServer.GetAPXDataProfileCount(groupUUID, searchString);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetASTRODataProfileCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        #endregion

        #region ITemplateOperation implementation
        /// <summary>
        /// Get all template count
        /// </summary>
        /// <returns>all template count</returns>
        [Obsolete]
        public int GetTemplateCount()
        {
            try
            {
                // Total number of templates, with no group or search filter.
                return RMServer.GetTemplateCount();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetTemplateCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }


        [Obsolete]
        public IList<TemplateSummary> GetCompatibleTemplateSummaryList(List<Guid> radioUUIDList,
             int startIndex, int count)
        {
            try
            {
                // Returns one page of templates that match the given radios.
                // GetCompatibleTemplateCount below takes the same radio list and returns the
                // total.
                return rmServer.ListMatchedTemplate(radioUUIDList, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCompatibleTemplateSummaryList", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        [Obsolete]
        public long GetCompatibleTemplateCount(List<Guid> radioUUIDList)
        {
            try
            {
                // Returns a long, unlike the int counts elsewhere in this class.
                return rmServer.GetMatchedTemplateCount(radioUUIDList);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetCompatibleTemplateSummaryList", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }
        #endregion

        public IList<PackageSummary> GetPackageSummaries(int startIndex, int length, PackageType type,
            int? region)
        {
            try
            {
                // The last argument of the server call is always null here, so only start, length,
                // type and region are supplied by the caller.
                return RMServer.ListPackageSummary(startIndex, length, type, region, null);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPackageSummaries", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        public int GetPackagesCount(PackageType packageType, int? pairGroupRegion)
        {
            try
            {
                // Total number of packages for the type and region, used alongside
                // GetPackageSummaries.
                return RMServer.GetPackagesCount(packageType, pairGroupRegion);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPackagesCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Add a file to the content control on RM server.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The key of the added file in the server.</returns>
        public RMFile AddFile(string filePath, FileType fileType = FileType.Template)
        {
            // Start and end markers go to the named performance logger around the whole upload and
            // around the chunk loop, so timings can be read from that log.
            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "PreImportTemplateToServer().AddFile() Start");
            try
            {
                RMFile rmFile = null;
                // The file is opened read-only. A missing file raises an exception that is not an
                // access error, so it ends up as FileInvalid in the last catch.
                using (FileStream fStreeam = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // An empty file is rejected before any hashing or server traffic.
                    if (fStreeam.Length == 0L)
                    {
                        throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileIsEmpty);
                    }
                    // Each chunk holds at most 3 * 1024 * 1024 = 3,145,728 bytes.
                    int bufferSize = 3 * 1024 * 1024;//3M
                    byte[] buffer = new byte[bufferSize];
                    // The hash covers the whole file and is sent with every chunk, so the server
                    // can check the assembled file against it.
                    string sha265Code = ServerAccessor.GetSha256HashCode(fStreeam);
                    Guid fileUuid = Guid.NewGuid();
                    // Resetting the position makes the upload loop start at byte 0, wherever the
                    // hashing step left the stream.
                    fStreeam.Position = 0;
                    int length = 0;
                    long lengthLoaded = 0;
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "AddFile().AddFileEnhancement() Start");
                    // Example: a 7 MiB file of 7,340,032 bytes takes three passes. They send
                    // 3,145,728 bytes at offset 0, 3,145,728 at offset 3,145,728, and 1,048,576 at
                    // offset 6,291,456.
                    while ((length = fStreeam.Read(buffer, 0, bufferSize)) > 0)
                    {
                        // The buffer is reused, so only its first length bytes belong to this
                        // chunk. rmFile is overwritten on each pass, so the caller receives the
                        // result of the last chunk.
                        rmFile = AddFileEnhancement(fileType, fileUuid, lengthLoaded, buffer, length, fStreeam.Length, sha265Code);
                        // The offset is advanced only after the call, so each chunk is sent with
                        // its own starting position.
                        lengthLoaded = (lengthLoaded + length);
                    }
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "AddFile().AddFileEnhancement() End");
                }
                LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "PreImportTemplateToServer().AddFile() End");
                return rmFile;
            }
            catch (UnauthorizedAccessException ex)
            {
                // An access failure becomes a message that names the file path, formatted with the
                // current culture.
                throw new LegacyCommonException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_CannotAccessTheFile0, filePath), ex);
            }
            catch (CommonException)
            {
                // Exceptions already of type CommonException pass through unchanged, keeping their
                // own error code.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as an I/O or server error, becomes FileInvalid with the
                // generic add-file message.
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileInvalid,
                    Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_AddFileToServer_Error, ex);
            }
        }

        /// <summary>
        /// Uploads an in-memory file in a single AddFileEnhancement call instead of 3 MiB chunks,
        /// under a new Guid and the hash of the whole array.
        /// </summary>
        public RMFile AddFile(byte[] fileData, FileType fileType = FileType.Template)
        {
            LogManager.GetLogger("RMC_Performance_Logger").Performance("Create tts file", "CreateTtsVoiceAnnounceFileForFriendlyNameField()");
            try
            {
                // A null array raises when its Length is read, and the generic catch turns that
                // into FileInvalid. An empty array gets FileIsEmpty.
                if (fileData.Length == 0)
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileIsEmpty);
                }

                string sha265Code = ServerAccessor.GetSha256HashCode(fileData);
                Guid fileUuid = Guid.NewGuid();
                long lengthLoaded = 0;
                LogManager.GetLogger("RMC_Performance_Logger").Performance("CreateTtsVoiceAnnounceFileForFriendlyNameField", "AddFile().AddFileEnhancement() Start");
                // The offset is 0, and the chunk length and total length are both fileData.Length.
                // A 10,485,760-byte array therefore goes to the server as one piece.
                var _file = AddFileEnhancement(fileType, fileUuid, lengthLoaded, fileData, fileData.Length, fileData.Length, sha265Code);
                LogManager.GetLogger("RMC_Performance_Logger").Performance("CreateTtsVoiceAnnounceFileForFriendlyNameField", "AddFile().AddFileEnhancement() End");
                return _file;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileInvalid,
                    Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_AddFileToServer_Error, ex);
            }
        }

        /// <summary>
        /// Get file content.
        /// </summary>
        /// <param name="fileUuid">The file uuid.</param>
        /// <returns>The file content.</returns>
        public byte[] GetFileContent(Guid fileUuid)
        {
            try
            {
                // Each page request asks for up to 300 * 1024 = 307,200 bytes.
                int pageSize = 300 * 1024; //300K

                // The file record is fetched first because its Length sets the size of the result
                // and the point where the loop stops.
                RMFile rmfile = RMServer.GetFile(fileUuid);
                long fileLength = (long)rmfile.Length;
                byte[] datas = new byte[fileLength];

                using (MemoryStream stream = new MemoryStream())
                {
                    int index = 0;
                    byte[] dataLoad = null;

                    // Example: for a 700,000-byte file, pages of 307,200, 307,200 and 85,600 bytes
                    // move index to 307,200, then 614,400, then 700,000, and the loop ends.
                    while (index < fileLength)
                    {
                        dataLoad = RMServer.GetFileContentEnhancement(rmfile, index, pageSize);
                        // A null or empty page arrives before index reaches the recorded length.
                        // The error reports how many bytes had arrived against the stored length,
                        // instead of looping forever.
                        if (null == dataLoad || !dataLoad.Any())
                        {
                            string errorMsg = FormattableString.Invariant($"[{nameof(GetFileContent)}] In [RMFile] table, for record {fileUuid}, the Length of [RMFile].[Data] <{index.ToString("N0")}> is less than [RMFile].[Length] <{fileLength.ToString("N0")}>");
                            Logger.Log(errorMsg, null);
                            throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileDataLengthMismatch, errorMsg);
                        }

                        var length = dataLoad.Length;
                        index += length;
                        // Receiving more bytes than the recorded length is also treated as a
                        // length mismatch.
                        if (index > fileLength)
                        {
                            string errorMsg = FormattableString.Invariant($"[{nameof(GetFileContent)}] In [RMFile] table, for record {fileUuid}, the Length of [RMFile].[Data] <{index.ToString("N0")}> is greater than [RMFile].[Length] <{fileLength.ToString("N0")}>");
                            Logger.Log(errorMsg, null);
                            throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileDataLengthMismatch, errorMsg);
                        }

                        // Pages are collected in the memory stream in order, so their offsets
                        // follow one another.
                        stream.Write(dataLoad, 0, length);
                    }

                    stream.Seek(0, SeekOrigin.Begin);
                    // After the rewind, index bytes are copied into datas. When the loop ends
                    // normally, index equals fileLength, so the array is filled exactly.
                    stream.Read(datas, 0, index);
                    stream.Close();
                }
                return datas;
            }
            catch (CommonException)
            {
                // Exceptions of type CommonException leave unchanged. Other failures take the
                // usual log, convert and CannotConnectToServer path.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetFileContent", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotConnectToServer, genericErrorMessage, ex);
            }
        }
    }
}
