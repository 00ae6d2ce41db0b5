using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.RMServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TALVINOR.ModelTiering.Special;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Base class for all RM services.
    /// It provides shared/helper methods for derived services.
    /// </summary>
    /// <remarks> This is an abstract class which services inherit from to make use of a simple pattern to access UI/UX data. Follow
    /// the services for example usages.</remarks>
    public abstract class ServiceBase : IService
    {
        /// <summary>
        /// Number of files added to the server.
        /// </summary>
        public static int fileCount;
        /// <summary>
        /// It is a constructor through which services can be accessed.
        /// </summary>
        /// <param name="serverAccessor"> Server Accessor. </param>
        /// <remarks> This constructor allows objects to inteact with a single point of contact that is ServerAccessor.</remarks>
        public ServiceBase(IServerAccessor serverAccessor, IValidationServiceBase validationServiceBase)
        {
            ServerAccessor = serverAccessor;
            ValidationService = validationServiceBase;
        }

        /// <summary>
        /// ValidationService stays null when this constructor is used.
        /// </summary>
        public ServiceBase(IServerAccessor serverAccessor)
        {
            ServerAccessor = serverAccessor;
        }
       
        /// <summary>
        /// Property of type IServerAccessor that allows any RM service to interact with the services provided
        /// by ServerAccessor to gain access to WCF interface.
        /// </summary>
        public IServerAccessor ServerAccessor { get; private set; }

        public IValidationServiceBase ValidationService { get; private set; }

        #region IService Members

        /// <summary>
        /// Add a wcf batch operation job
        /// </summary>
        /// <param name="job">job</param>
        /// <returns>the job added</returns>
        public BatchOperationJob AddBatchOperationJob(BatchOperationJob job)
        {
            return ServerAccessor.AddBatchJob(job);
        }

        public IList<BatchOperationJob> AddMultipleBatchOperationJobs(IList<BatchOperationJob> jobCollection)
        {
            return ServerAccessor.AddMultipleBatchJobs(jobCollection);
        }

        /// <summary>
        /// Get Radio's working codeplug data.
        /// </summary>
        /// <param name="deviceID">Radio uuid.</param>
        /// <returns>a object of Codeplug,
        ///          or null if radio do not have working codeplug.</returns>
        public Codeplug GetWorkingCodeplugRawData(Guid deviceID)
        {
            Codeplug workingCodeplug = null;
            var deviceInfo = GetRadioRawData(deviceID);
            if (deviceInfo != null)
            {
                workingCodeplug = deviceInfo.WorkingCodeplug;
            }
            return workingCodeplug;
        }

        /// <summary>
        /// Get Radio's template
        /// </summary>
        /// <param name="deviceID">Radio Uuid</param>
        /// <returns>Template of Device's working codeplug;
        ///                 or null if no template.</returns> 
        public Template GetWorkingTemplateRawData(Guid deviceID)
        {
            Template template = null;
            try
            {
                var codeplug = GetWorkingCodeplugRawData(deviceID);
                if (codeplug != null)
                {
                    template = codeplug.Template;
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                return template;
            }
            catch (Exception)
            {
                return template;
            }
            return template;
        }
        /// <summary>
        /// Get radio info by radio uuid.
        /// </summary>
        /// <param name="deviceId">Radio uuid.</param>
        /// <returns>if no radio exists with given uuid
        /// return null.</returns>
        public Radio GetRadioRawData(Guid deviceId, bool deepLoad = true)
        {
            return ServerAccessor.GetRadioByDeviceUuid(deviceId, deepLoad);
        }


        /// <summary>
        /// Gets a template raw(not just revision display name) data.
        /// </summary>
        /// <param name="templateUuid">A reference to Template object</param>
        /// <param name="isDeep">whether the retrieve should be deep</param>
        /// <returns>A Template entity object.</returns>
        /// <remarks>Shallow iteration should not be performed over the returned object.</remarks>
        public Template GetTemplateRawData(Guid templateUuid, bool isDeep = false)
        {
            return ServerAccessor.GetTemplate(templateUuid, isDeep);
        }

        /// <summary>
        /// This method checks if a deviceID already exists in our database.
        /// </summary>
        /// <param name="sn">deviceID to be checked</param>
        /// <returns>True if deviceID already exists.
        ///          False if it's valid.</returns>
        public bool DoesDeviceAlreadyExist(string sn)
        {
            try
            {
                return ServerAccessor.GetRadioByDeviceID(sn, deepLoad: false) != null;
            }
            catch (Exception)
            {
                Console.WriteLine("exception occurred with getDeviceByID");
            }
            return false;
        }

        /// <summary>
        /// This method checks if a device is allowed to select a template.
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>True if device can set its template manually.</returns>
        public bool IsRadioCanSelectATemplate(RadioSummaryDTO device)
        {
            // This method reports only true or false. A busy radio and a WILC-flagged radio both
            // return false.
            string error = string.Empty;
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(device);
            try
            {
                CanRaplaceRadioWorkingCodeplug(param);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check device  PCR IP program System is available by rmService api
        /// </summary>
        /// <param name="device">RadioSummaryDTO Type</param>
        /// <returns>true if the radio can select an IP program system, otherwise false</returns>
        public bool CanRadioSelectAnIPProgramSystem(RadioSummaryDTO device)
        {
            // Radios with no product family skip the family filter and go straight to the
            // job-status check. Only INVALID and the four listed families can pass the filter.
            if (device.ProductFamily.HasValue)
            {
                ProductFamily productFamily = (ProductFamily)device.ProductFamily.Value;
                if (productFamily != DBConstant.DeviceProductFamily.INVALID &&
                    productFamily != ProductFamily.CITRUS &&
                    productFamily != ProductFamily.BOOST &&
                    productFamily != ProductFamily.ICON &&
                    productFamily != ProductFamily.SAHARA)
                {
                    return false;
                }
            }
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(device);
            return !IsJobProcessingState(param);
        }

        public bool IsRadioCanSelectAConfiguration(RadioSummaryDTO device)
        {
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(device);
            return !IsJobProcessingState(param);
        }

        public bool IsRadioCanSelectATemplate(Radio device, out string error)
        {
            error = string.Empty;
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(device);
            try
            {
                CanRaplaceRadioWorkingCodeplug(param);
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                return false;
            }

            return true;
        }

        public void CheckRadioWorkingCodeplugCanBeOverwrite(Radio device)
        {
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(device);
            // Unlike the IsRadioCan… methods, this throws the JobRunningError or WILC exception to
            // the caller instead of returning false.
            CanRaplaceRadioWorkingCodeplug(param);
        }

        /// <summary>
        /// Check wether it can rasp new codeplug to a radio.
        /// </summary>
        protected void CanRaplaceRadioWorkingCodeplug(PackingParameterCheckRadioOrJobStatus param)
        {
            //check last job status
            if (IsJobProcessingState(param))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.JobRunningError, new string[] { param.SerialNumber }));
            }

            //if the Model tiering is BCD3.5 or above accroding to RP 1.64 task 5040
            if (RuntimeInfo.PACIdentifier == PACIdentifier.BCD35AndAbove && param.changeIndicator != null)
            {
                if ((param.changeIndicator & DBConstant.ChangeIndicatorBit.WilcFlag) != 0)
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.DeviceNotDifinedWithWILC, new string[] { param.SerialNumber }));
                }
            }
        }

        /// <summary>
        /// Dose this jobStatus belong a job is processing.
        /// </summary>
        private bool IsJobProcessingState(PackingParameterCheckRadioOrJobStatus param)
        {
            // A radio counts as busy in these states and also while a switchover is pending. A
            // true result blocks replacing the working codeplug and selecting a configuration or
            // IP program system.
            if (param.jobStatus == JobStatus.Problem || 
                param.jobStatus == JobStatus.Cancelling 
                || param.jobStatus == JobStatus.Queuing 
                || param.jobStatus == JobStatus.Returned 
                || param.jobStatus == JobStatus.Invalid 
                || param.jobStatus == JobStatus.PartialCompleted 
                || param.jobStatus == JobStatus.Aborted 
                || IsRadioSwitchoverRequired(param.jobStatus, param.cruncherStatus))
            {
                return true;
            }
            return false;
        }

        public bool IsRadioSwitchoverRequired(JobStatus? jobStatus, CruncherStatus? cruncherStatus)
        {
            // With either status unknown, no switchover is assumed.
            if (!jobStatus.HasValue || !cruncherStatus.HasValue)
            {
                return false;
            }
            // A switchover is needed only while the job is executing or awaiting user confirmation
            // and the cruncher reports Switch.
            return (jobStatus == JobStatus.Executing || jobStatus == JobStatus.PendingUserConfirmation) &&
                        cruncherStatus == CruncherStatus.Switch;

        }

        public bool IsJobNotRunning(JobStatus? jobStatus)
        {
            // A null status counts as "not running" here, as do several active states such as
            // Executing and Scheduled. Callers should go by this list rather than by the method
            // name.
            if (jobStatus == null || jobStatus == JobStatus.Executing || jobStatus == JobStatus.Scheduled 
                || jobStatus == JobStatus.Suspended || jobStatus == JobStatus.PendingUserConfirmation || jobStatus == JobStatus.Returned
                || jobStatus == JobStatus.Queuing || jobStatus == JobStatus.Cancelling)
                return true;
            return false;
        }

        public bool CanCreateJob(JobStatus? jobStatus)
        {
            // A null status always allows a new job. Statuses not listed here, such as Executing
            // and Scheduled, also return true.
            if ((jobStatus != null) && (
                        (jobStatus == JobStatus.Queuing) 
                        || (jobStatus == JobStatus.Problem) 
                        || (jobStatus == JobStatus.Returned) 
                        || (jobStatus == JobStatus.Cancelling) 
                        || (jobStatus == JobStatus.Invalid) 
                        || (jobStatus == JobStatus.Pending) 
                        || (jobStatus == JobStatus.SwitchingRequired) 
                        || (jobStatus == JobStatus.SwitchingConfirmed)
                        || (jobStatus == JobStatus.NotStarted) 
                        || (jobStatus == JobStatus.CancelPending) 
                        || (jobStatus == JobStatus.PendingRemoval) 
                        || (jobStatus == JobStatus.RemovalConfirmed) 
                        || (jobStatus == JobStatus.RemovalRequired) 
                        || (jobStatus == JobStatus.Verified) 
                        || (jobStatus == JobStatus.Completed) 
                        || (jobStatus == JobStatus.PartialCompleted)
                        || (jobStatus == JobStatus.Aborted)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether last job of the radio is in processing state.
        /// </summary>
        /// <param name="radio">Raw radio object.</param>
        /// <returns>true if radio is in processing, otherwise false.</returns>
        public bool IsJobProcessingState(Radio radio)
        {
            // A radio with no last job is never treated as processing.
            if (radio.LastJob != null)
            {
                PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(radio);
                return IsJobProcessingState(param);
            }
            return false;
        }
       
        public bool IsJobProcessingState(RadioSummaryDTO radio)
        {
            PackingParameterCheckRadioOrJobStatus param = new PackingParameterCheckRadioOrJobStatus(radio);
            return IsJobProcessingState(param);
        }

        public bool ValidateCFS(string sourceCFS, string targetCFS)
        {
            return ServiceContainer.Instance.DeviceOperation.ValidatePCRCFS(sourceCFS, targetCFS);
        }

        public bool ValidateCFS_Equal(string sourceCFS, string targetCFS)
        {
            return ServiceContainer.Instance.DeviceOperation.ValidatePCRCFS_Equal(sourceCFS, targetCFS);
        }



        /// <summary>
        /// Check package exist in server, if not, add package
        /// </summary>
        /// <param name="filePath">file path</param>
		/// <param name="software">software name</param>
        public Package CheckAndUploadOnePackage(string filePath, Package software)
        {
            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().PackageExist() Start");
            var checkPackage = ServerAccessor.PackageExist(software);
            // No matching package on the server, so the file is uploaded first. The package is
            // then imported with the new file's Uuid and both timestamps set to the same UTC
            // instant.
            if (checkPackage == null)
            {
                LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().PackageExist() End");
                if (!string.IsNullOrEmpty(filePath))
                {
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().AddFileToServer() Start");
                    var file = AddFileToServer(filePath);
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().AddFileToServer() End");
                    software.FileUuid = file.Uuid;
                    software.RMFile = file;
                    software.CreatedDate = software.ModifiedDate = DateTime.UtcNow;
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().ImportPackage() Start");
                    var importResult = ServerAccessor.ImportPackage(software);
                    LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "CheckAndUploadOnePackage().ImportPackage() End");
                    return importResult;
                }
                else
                {
                    // With no local file, the package is imported as metadata only, so RMFile and
                    // FileUuid stay as the caller set them.
                    return ServerAccessor.ImportPackage(software);
                }
            }
            else
            {
                // The package exists, but the server has no file for it. A local file is attached
                // and re-imported, keeping CreatedDate and updating only ModifiedDate.
                if (checkPackage.RMFile == null)//RMFile == null On Sever, And user want to add file except VA
                {
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        var file = AddFileToServer(filePath);
                        software.FileUuid = file.Uuid;
                        software.RMFile = file;
                        software.ModifiedDate = DateTime.UtcNow;
                        ServerAccessor.ImportPackage(software);
                    }
                }

                // The existing server package is returned, not the result of any re-import, so the
                // caller does not see the newly attached file on this object.
                return checkPackage;
            }
        }
        /// <summary>
        /// add file to server
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>server file</returns>
        public RMFile AddFileToServer(string filePath)
        {
            var serverFile = ServerAccessor.AddFile(filePath, FileType.Content);
            // This counter is static, so it is shared across all service instances. The
            // unsynchronised increment can lose counts under concurrent uploads.
            ++fileCount;
            return serverFile;
        }
        /// <summary>
        /// add file to server by file content
        /// </summary>
        /// <param name="data">File Content</param>
        /// <returns>server file</returns>
        public RMFile AddFileContentToServer(byte[] data)
        {
            var serverFile = ServerAccessor.AddFileContent(data);
            ++fileCount;
            return serverFile;
        }

        /// <summary>
        /// The main working function for upload all the VA packages.
        /// </summary>
        /// <param name="vaPackages">The VA packages after ZIP file is imported to RMC.</param>
        protected void UploadVAPackages(List<Package> vaPackages)
        {
            // A null list is a no-op. Packages are uploaded one by one, so the first failure stops
            // the rest.
            if (vaPackages == null)
                return;

            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "UploadVA().UploadVAPackages() Start");
            foreach (var p in vaPackages)
            {
                UploadVAPackage(p);
            }
            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "UploadVA().UploadVAPackages() End");
        }

        public static string GetSha256HashCode(byte[] data)
        {
            using (SHA256 sha256 = new SHA256CryptoServiceProvider())
            {
                byte[] encodedBytes = sha256.ComputeHash(data);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < encodedBytes.Length; i++)
                {
                    sb.Append(encodedBytes[i].ToString("x2", CultureInfo.InvariantCulture));
                }
                // Lower-case hex digits are produced and then upper-cased, so the result is 64
                // upper-case hex characters, for example "E3B0C442…".
                return sb.ToString().ToUpperInvariant();
            }
        }

        public void UploadTTSPackages(List<Package> ttses)
        {
            if (ttses == null)
                return;

            List<TTSUpload> importData = new List<TTSUpload>();

            // Cast throws InvalidCastException if any element is not an ASTROTTSVoiceAnnouncement.
            // That happens before anything is sent to the server.
            foreach (ASTROTTSVoiceAnnouncement tts in ttses.Cast<ASTROTTSVoiceAnnouncement>())
            {
                // A missing package or file URL aborts the whole batch before ImportTTSes runs, so
                // no TTS in this list is imported.
                if (tts == null || tts.RMFile?.Url == null)
                    throw new LegacyCommonException(CommonErrorCode.WorkerCalledWithWorkItemIsNull);

                byte[] data = File.ReadAllBytes(tts.RMFile.Url);
                TTSUpload ttsUpload = new TTSUpload
                {
                    Uuid = tts.Uuid,
                    Name = tts.PackageName,
                    Speaker = tts.SpeakerName,
                    Date = DateTime.Now,
                    Content = data,
                    Sha256Hash = GetSha256HashCode(data)
                };

                importData.Add(ttsUpload);

                try
                {
                    // The local temp file is deleted once its bytes are read, before the import
                    // succeeds. A later import failure leaves nothing on disk to retry from.
                    // Delete errors are ignored.
                    File.Delete(tts.RMFile.Url);
                }
                catch
                {
                }
            }
            // All TTS packages go to the server in one call, after every file has been read.
            ServerAccessor.ImportTTSes(importData);
        }

        public void UploadTTSPackages(Dictionary<string, byte[]> ttses, string speaker)
        {
            // A null dictionary is a no-op. Otherwise every entry is sent in one ImportTTSes call.
            if (ttses == null)
                return;

            List<TTSUpload> importData = new List<TTSUpload>();

            foreach (KeyValuePair<string, byte[]> pair in ttses)
            {
                TTSUpload ttsUpload = new TTSUpload
                {
                    Uuid = Guid.Empty,
                    Name = pair.Key,
                    Speaker = speaker,
                    Date = DateTime.Now,
                    Content = pair.Value,
                    Sha256Hash = GetSha256HashCode(pair.Value)
                };

                importData.Add(ttsUpload);
            }

            ServerAccessor.ImportTTSes(importData);
        }


        /// <summary>
        /// Upload one VA package.
        /// </summary>
        /// <param name="package">VA package.</param>
        /// <returns>The uploaded or already existing package.</returns>
        public Package UploadVAPackage(Package package)
        {
            if (package == null)
                throw new LegacyCommonException(CommonErrorCode.WorkerCalledWithWorkItemIsNull);
            string url = null;
            try
            {
                if (package.RMFile != null && package.RMFile.Url != null)
                {
                    url = package.RMFile.Url;
                }
                else
                {
                    url = null;
                }
                package = CheckAndUploadOnePackage(url, package);
                return package;
               
            }
            catch (Exception e)
            {
                // Any failure, including CommonException from the server, is rewrapped as
                // ProgrammingOperationFailed with the original error kept as the inner exception.
                throw new LegacyCommonException(CommonErrorCode.ProgrammingOperationFailed, ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ProgrammingOperationFailed.ToString()), e);
            }
            finally
            {
                try
                {
                    // The local source file is always removed after the attempt, whether it
                    // succeeded or failed. Delete errors are swallowed so they cannot mask the
                    // outcome.
                    if (!string.IsNullOrEmpty(url))
                    {
                        File.Delete(url);
                    }
                }
                catch
                {
                }
            }
        }



        /// <summary>
        /// The main working function for upload all the CA Certificate packages.
        /// </summary>
        /// <param name="caCertificatePackages">The CA Certificate packages after ZIP file is imported to RMC.</param>
        protected void UploadCACertificatePackages(List<Package> caCertificatePackages)
        {
            // A null list is a no-op. The first failing certificate stops the remaining uploads.
            if (caCertificatePackages == null)
                return;

            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "UploadCACertificates().UploadCACertificatePackages() Start");
            foreach (var p in caCertificatePackages)
            {
                UploadCACertificatePackage(p);
            }
            LogManager.GetLogger("RMC_Performance_Logger").Performance("ImportArchiveBatchOp", "UploadCACertificates().UploadCACertificatePackages() End");
        }
        /// <summary>
        /// Upload one CA Certificate package.
        /// </summary>
        /// <param name="package">CA Certificate package.</param>
        /// <returns>The uploaded or already existing package.</returns>
        public Package UploadCACertificatePackage(Package package)
        {
            if (package == null)
                throw new LegacyCommonException(CommonErrorCode.WorkerCalledWithWorkItemIsNull);
            string url = null;
            try
            {
                if (package.RMFile != null && package.RMFile.Url != null)
                {
                    url = package.RMFile.Url;
                }
                else
                {
                    url = null;
                }
                package = CheckAndUploadOnePackage(url, package);
                return package;

            }
            catch (Exception e)
            {
                throw new LegacyCommonException(CommonErrorCode.ProgrammingOperationFailed, ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ProgrammingOperationFailed.ToString()), e);
            }
            finally
            {
                try
                {
                    // The local certificate file is removed after every attempt. Delete errors are
                    // ignored.
                    if (!string.IsNullOrEmpty(url))
                    {
                        File.Delete(url);
                    }
                }
                catch
                {
                }
            }
        }
		
		
        /// <summary>
        /// Returns the license name unchanged unless it is one of the two SMA names. Otherwise it
        /// appends the subscription period read from the notice's "SMA" field.
        /// </summary>
        public string ConvertLicenseName(string licenseName, string notice)
        {
            try
            {
                if (IsSMALicense(licenseName))
                {
                    // The notice arrives Base64-encoded UTF-8 JSON. Bad Base64 throws
                    // FormatException, which the generic catch below turns into
                    // InvalidFeatureNotice.
                    byte[] byteArray = Convert.FromBase64String(notice);
                    string noticeString = Encoding.UTF8.GetString(byteArray);
                    if (!CommonUtility.FeatureNoticeUtility.ValidateSMANotice(noticeString))
                    {
                        throw new LegacyCommonException(CommonErrorCode.NoticeFailedCheckingFromJson);
                    }
                    JObject jsonObj = JObject.Parse(noticeString);
                    int sma = GetSMANumberFromJson(jsonObj);
                    string smaOption = DerivedOptionsAccessor.Instance.GetDerivedOptionName("CFS_SMAPERIOD", sma);
                    // Takes the derived option name from its first 'Q' onward and prefixes an
                    // underscore. An option name with no 'Q' makes IndexOf return -1 and Substring
                    // throw, which surfaces as InvalidFeatureNotice.
                    string postfix = "_" + smaOption.Substring(smaOption.IndexOf('Q'));
                    // Inserts the period suffix before the last underscore, so "GLOBAL_SMA_SUB"
                    // with suffix "_Q4" becomes "GLOBAL_SMA_Q4_SUB". Only the two SMA names reach
                    // here, and both contain an underscore.
                    licenseName = licenseName.Insert(licenseName.LastIndexOf('_'), postfix);
                }
                return licenseName;
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidFeatureNotice, e);
            }
        }

        private int GetSMANumberFromJson(JObject jsonObj)
        {
            // The explicit JToken cast throws when "SMA" is missing or null, or is not convertible
            // to int. The caller maps that to InvalidFeatureNotice.
            return (int)jsonObj.SelectToken("SMA");
        }

        /// <summary>
        ///  Judge the notice is SMA or not 
        /// </summary>
        /// <param name="licenseName"></param>
        /// <returns></returns>
        private static bool IsSMALicense(string licenseName)
        {
            string SMASUB_NAME = "GLOBAL_SMA_SUB";
            string SMAREP_NAME = "GLOBAL_SMA_REP";
            return licenseName == SMAREP_NAME || licenseName == SMASUB_NAME;
        }
        #endregion
    }
}
