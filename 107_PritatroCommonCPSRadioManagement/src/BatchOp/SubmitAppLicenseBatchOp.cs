/*
 * Submits app license activations for a list of entitlement records as a background batch job.
 * OnDoWork first runs PrecheckSubmitEidinfors, which checks every selected record against
 * entitlement data queried from the server; a CommonException there records one failed job and
 * ends the batch before anything is submitted. It then reads the license server's feature list
 * once and handles each record in turn. A record whose app license name is already registered only
 * gets a completed job with a warning. Any other record is submitted with a computed count, gets a
 * completed job, and triggers a refresh of the view cache from the local app license list.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class SubmitAppLicenseBatchOp : AbstractBatchOp<EIDInfo>
    {
        /// <summary>
        /// A feature item's vendor string that starts with this prefix carries an activation ID
        /// right after it; CompareAID strips the prefix before comparing.
        /// </summary>
        private const string RID_PREFIX = "RID=";

        #region public method

        public SubmitAppLicenseBatchOp(List<EIDInfo> selectedEidInfor)
            : base(null)
        {
            SelectedItems = selectedEidInfor;
        }

        public override JobType Type
        {
            get { return JobType.SubmitAppLicense; }
        }

        public override string JobName
        {
            get { return Resources.JobType_SubmitAppLicense; }
        }

        #endregion

        #region implement method

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                // Every record is checked before any is submitted, so one invalid record stops the
                // whole batch.
                this.PrecheckSubmitEidinfors();
            }
            catch (CommonException ex)
            {
                BatchOperationJob job = new BatchOperationJob
                {
                    JobStatus = JobStatus.Failed,
                    ErrorCode = ex.ErrorCode,
                    ErrorMessage = ex.Message,
                    Parameters = string.Empty,
                    JobDescription = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_AppLicense,
                    JobContainerUuid = JobContainerGuid,
                };

                ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(job);
                return;
            }

            // Fetched once before the loop, so every record is counted against the same snapshot
            // of server features.
            FeatureList featureLists =
                   ServiceContainer.Instance.AppLicenseService.GetAppLicensesFromLicenseServer();
            int progressValue = 0;
            foreach (EIDInfo eidinfo in SelectedItems)
            {
                try
                {                    
                    #region Check App license is registered
                    bool isRegistered = false;

                    // Only app licenses that are not of the radio management kind can count as
                    // registered; radio management licenses always go on to submission.
                    if (Utility.IsAppLicense(eidinfo.ProductName)
                        && !Utility.IsAppLicense_RadioManagement(eidinfo.ProductName)
                        && IsAppLicenseHasRegister(eidinfo.ProductName))
                    {
                        isRegistered = true;
                    }
                    #endregion

                    if (isRegistered)
                    {
                        //When duplicated app license is found, donot send SubmitAppLicense request.
                        //submit don't exit when there exists duplicated app licenses,
                        //when this case appears, submit succeeds, but product studio only update with the new app license.
                        //the old app license is not updatd, this case need be notified to product studio users.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = eidinfo.FeatureName,
                            JobStatus = JobStatus.Completed,
                            ErrorCode = null,
                            WarningMessage = WarningMessageConverter.OriginalToSource(
                                                    PropertyHelper.GetPropertyName(() => Resources.RMC_Warning_AppLicenseHasRegistered))
                        };

                        ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(job);
                    }
                    else
                    {
                        // The count starts at the record's RadioCountUpdates and, for radio
                        // management licenses, adds the featureCount of each server feature whose
                        // vendor string is RID= plus this ActivationID. Example: RadioCountUpdates
                        // 5 and matching features of 10 and 3 submit 18.
                        int availableCount = eidinfo.RadioCountUpdates;
                        if (Utility.IsAppLicense_RadioManagement(eidinfo.ProductName))
                        {
                            foreach (var vFeatureItem in featureLists.features.Where(
                                ft => CompareAID(ft, eidinfo.ActivationID)).ToList())
                            {
                                availableCount += vFeatureItem.featureCount;
                            }
                        }

                        ServiceContainer.Instance.AppLicenseService.SubmitAppLicense(
                            eidinfo.ActivationID, availableCount);

                        // The completed job is added only after SubmitAppLicense returns; if the
                        // submit throws, only a failed job is recorded for this record.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = eidinfo.FeatureName,
                            JobStatus = JobStatus.Completed
                        };

                        ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(job);

                        // Notify ViewCache
                        var licenseList = LocalServiceProxy.GetInstance().LocalService.ListAppLicenses();
                        // The cache is updated only when the local service returns a non-empty
                        // list.
                        if (licenseList != null && licenseList.Any())
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(licenseList);
                        }
                    }
                }
                catch (CommonException ex)
                {
                    // Failures in the loop use the generic app license description rather than the
                    // feature name, so the failed job does not name the record.
                    BatchOperationJob job = new BatchOperationJob()
                    {
                        JobStatus = JobStatus.Failed,
                        ErrorCode = ex.ErrorCode,
                        ErrorMessage = ex.Message,
                    };

                    if (ex.CommonExceptionData != null)
                    {
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    job.JobDescription = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_AppLicense;
                    job.JobContainerUuid = JobContainerGuid;

                    ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(job);
                }
                catch (Exception ex)
                {
                    BatchOperationJob job = new BatchOperationJob()
                    {
                        JobStatus = JobStatus.Failed,
                        ErrorCode = 1,
                        ErrorMessage = ex.Message,
                        Parameters = string.Empty,
                        JobDescription = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_AppLicense,
                        JobContainerUuid = JobContainerGuid
                    };

                    ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(job);
                }

                // Progress is counted for every record, including registered, submitted and failed
                // ones.
                progressValue++;
                ReportProgress(progressValue);
            }
        }

        /// <summary>
        /// Checks each selected record in order and throws at the first problem. Server records are
        /// queried once per entitlement and kept in appEids, so records sharing an entitlement
        /// cause one query. It throws when the query fails or returns nothing, when no server
        /// record matches on entitlement, activation ID and product name, or when the requested
        /// Available is greater than the server's.
        /// </summary>
        private void PrecheckSubmitEidinfors()
        {
            Dictionary<string, List<EIDInfo>> appEids = new Dictionary<string, List<EIDInfo>>();
            foreach (EIDInfo eidinfo in SelectedItems)
            {
                List<EIDInfo> inEntitleList;
                if (appEids.Keys.Contains(eidinfo.Entitlement))
                {
                    inEntitleList = appEids[eidinfo.Entitlement];
                }
                else
                {
                    try
                    {
                        string errorMessage;
                        inEntitleList =
                            ServiceContainer.Instance.AppLicenseService.QueryAppEIDInfo(eidinfo.Entitlement,
                                                                                        out errorMessage);
                    }
                    catch(CommonException cex)
                    {
                        // The rethrown message joins the submit error text with the resource text
                        // for the original error id.
                        string errorMessage = Resources.RMC_License_Submit_Error
                                              + " " + ResourcesWrapper.GetResourceValue(cex.ErrorId);
                        throw new LegacyCommonException(cex, errorMessage);
                    }                    

                    // An empty result is thrown before it is cached, so it never reaches appEids.
                    if (!inEntitleList.Any())
                    {
                        throw new LegacyCommonException(CommonErrorCode.LICENSE_FORMAT_ERROR);
                    }

                    appEids.Add(eidinfo.Entitlement, inEntitleList);
                }

                EIDInfo currentEidInfo = inEntitleList.FirstOrDefault(einfo
                                                                      => einfo.Entitlement == eidinfo.Entitlement &&
                                                                         einfo.ActivationID == eidinfo.ActivationID &&
                                                                         einfo.ProductName == eidinfo.ProductName);
                if (currentEidInfo == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.LICENSE_FORMAT_ERROR);
                }

                // Both values are parsed with the invariant culture. Example: server 10 and
                // requested 12 throws, while equal values pass.
                if (Convert.ToInt32(currentEidInfo.Available, NumberFormatInfo.InvariantInfo) <
                    Convert.ToInt32(eidinfo.Available, NumberFormatInfo.InvariantInfo))
                {
                    throw new LegacyCommonException(Resources.Licenses_RadioCountExceedsAvailable);
                }
            }
        }

        /// <summary>
        /// True when the license name matches one of the service's registered app license names
        /// exactly, with the default case-sensitive string comparison.
        /// </summary>
        private bool IsAppLicenseHasRegister(string licenseName)
        {
            bool isFound =
                !string.IsNullOrEmpty(ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames()
                                                      .FirstOrDefault(ls => ls == licenseName));
            return isFound;
        }

        /// <summary>
        /// Example: vendor string "RID=ABC" with aid "ABC" gives true, while "ABC" without the
        /// prefix gives false. The prefix test is ordinal and the remainder must equal aid exactly.
        /// </summary>
        private bool CompareAID(FeatureItem ft, string aid)
        {
            if (!ft.vendorString.StartsWith(RID_PREFIX, StringComparison.Ordinal)) return false;

            return ft.vendorString.Substring(RID_PREFIX.Length).Equals(aid);
        }

        #endregion
    }
}
