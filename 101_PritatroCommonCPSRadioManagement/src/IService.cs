/*
 * Defines the contract that every service implementation provides: batch job creation, raw radio
 * and template reads, job state checks, license name conversion, CFS comparison, and package and
 * file uploads. Several checks take a nullable job or cruncher status, so callers can pass null
 * when there is no status.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// What every RM service gives (ServiceBase's "IService Members"): batch jobs, raw radio and
    /// template data, job state checks and package and file uploads.
    /// </summary>
    public interface IService
    {
        BatchOperationJob AddBatchOperationJob(BatchOperationJob job);
        /// <summary>
        /// There are two upload routes that both return an RMFile: this one takes bytes already in
        /// memory, and the next one takes a file path.
        /// </summary>
        RMFile AddFileContentToServer(byte[] data);
        RMFile AddFileToServer(string filePath);
        bool CanCreateJob(JobStatus? jobStatus);
        bool CanRadioSelectAnIPProgramSystem(RadioSummaryDTO device);
        Package CheckAndUploadOnePackage(string filePath, Package software);
        void CheckRadioWorkingCodeplugCanBeOverwrite(Radio device);
        string ConvertLicenseName(string licenseName, string notice);
        /// <summary>
        /// deepLoad defaults to true, but isDeep for GetTemplateRawData defaults to false, so the
        /// two raw reads behave differently when their flags are left out.
        /// </summary>
        Radio GetRadioRawData(Guid deviceId, bool deepLoad = true);
        Template GetTemplateRawData(Guid templateUuid, bool isDeep = false);
        bool IsRadioCanSelectAConfiguration(RadioSummaryDTO device);
        bool IsRadioSwitchoverRequired(JobStatus? jobStatus, CruncherStatus? cruncherStatus);
        bool IsJobNotRunning(JobStatus? jobStatus);
        bool IsJobProcessingState(RadioSummaryDTO radio);
        Package UploadCACertificatePackage(Package package);
        Package UploadVAPackage(Package package);
        /// <summary>
        /// ValidateCFS and ValidateCFS_Equal take the same two strings and each return a bool, so
        /// they are two separate checks with one signature.
        /// </summary>
        bool ValidateCFS(string sourceCFS, string targetCFS);
        bool ValidateCFS_Equal(string sourceCFS, string targetCFS);
    }
}
