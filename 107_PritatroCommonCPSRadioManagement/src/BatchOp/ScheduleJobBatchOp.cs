/*
 * Schedules a server-side job for each selected radio from a ScheduleJobContext, recording a
 * failed batch entry for any radio that cannot be prepared. The constructor copies the context
 * into job settings. DoWork then walks the radios in order: each one is looked up and checked
 * against its timestamp, validated, and turned into a JobRequest, which the device service
 * schedules. Restore jobs take a separate preparation path that fetches historical and current PBA
 * data and swaps the restored codeplug in before validation. The server container id returned by
 * the first scheduled job is shared across later radios.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CombineTools;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Converters;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Batch operation over RadioBase items that turns a schedule-job context into one server job
    /// per radio. Subclasses may override how requests are built and how devices are validated.
    /// </summary>
    public abstract class ScheduleJobBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// Connection methods reported by the most recent device validation. It is overwritten for
        /// each radio and cast to ConnectionMethod when the request is built.
        /// </summary>
        protected int supportedConnections;
        private readonly ScheduleJobContext _context;
        /// <summary>
        /// Set only when the context is a ScheduleRestoreJobContext; restoreJob stays null
        /// otherwise, and the restore helpers read restoreJob without checking it.
        /// </summary>
        private readonly bool isRestoreJob;
        private readonly ReadWriteJob restoreJob;

        /// <summary>
        /// Create a ScheduleJobBatchOP instance by ScheduleJobContext.
        /// </summary>
        /// <param name="context">schedule job context</param>
        protected ScheduleJobBatchOp(ScheduleJobContext context): base(null)
        {
            _context = context;
            supportedConnections = 0;

            // Copies the context radios into the selection that OnDoWork iterates.
            SelectedItems = context.Radios.ToList<RadioBase>();
            StartDate = context.UtcStartDate;
            EndDate = context.UtcEndDate;
            Transport = context.ConnectionMethod;
            ReadWriteJobName = context.Name.GetActualValue();
            // The server job type combines the UI job type with the write-no-switchover flag.
            // Validation in PrecheckAndValidateDevice may replace it later.
            JobType = Enum2Enum.ConverterUiJobTypeToServerJobType(context.Type, context.TypeWriteNoSwitchover);
            ReadyJobtOption = context.TypeReadGenerateConfigurationOrTemplate.ConverterUIReadyJobtOptionToServerReadyJobtOption(context.TypeReadGenerateConfigurationOrTemplateApplyToRadio);
            IsWriteProtected = context.IsWriteProtected;
            
            if (context is ScheduleRestoreJobContext)
            {
                isRestoreJob = true;
                restoreJob = (context as ScheduleRestoreJobContext).RestoreJob;
            }

            UEFileContent = context.UEFileContent;
            // -1 is stored when user deferrals are not enabled, so the request never carries a
            // stale UserDefersAllowed value.
            DefermentNumber = context.UserDefersAllowedEnable ? context.UserDefersAllowed : -1;
        }

        /// <summary>
        /// Batch-operation kind, always ScheduleJob. It is separate from the JobType property,
        /// which is the job type sent to the server.
        /// </summary>
        public override JobType Type
        {
            get
            {
                return JobType.ScheduleJob;
            }
        }

        public override string JobName
        {
            get
            {
                return Pritatro.CommonCPS.ResourceRepository.Resources.ScheduleJobName;
            }
        }

        /// <summary>
        /// Wireless Or Wired
        /// </summary>
        public TransportPreference Transport { get; set; }

        /// <summary>
        /// UTC start of the schedule window, passed to the request builder together with EndDate.
        /// </summary>
        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// This name is displayed in the Job List page.
        /// </summary>
        public string ReadWriteJobName { get; set; }

        /// <summary>
        /// Force override job type 
        /// </summary>
        public JobType JobType { get; set; }

        public ImportOption ReadyJobtOption { get; set; }

        public bool IsWriteProtected { get; set; }

        /// <summary>
        /// Is RRP DMR 3.0 or not (Compatible with DMR 1.0)
        /// </summary>
        public bool IsRRPDMR3 { get; set; }

        /// <summary>
        /// Content for UE File
        /// </summary>
        public byte[] UEFileContent { get; set; }

        /// <summary>
        /// Allowed user deferrals passed to the request builder, or -1 when disabled.
        /// </summary>
        public int DefermentNumber { get; set; }

        /// <summary>
        /// Run the work for all selected devices
        /// </summary>
        public BatchOperationJobContainer DoWork()
        {
            // The container is created before any radio is processed, and it is returned only
            // after every radio has been scheduled or failed, because OnDoWork runs synchronously
            // here.
            BatchOperationJobContainer jobContainer = AddBatchJobContainer();
            OnDoWork(null);
            return jobContainer;
        }

        /// <summary>
        /// The event args are never read, so DoWork passes null.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Running count of processed radios, raised for both successes and failures, and
            // passed by ref so ReportProgress sees one sequence, e.g. 1, 2, 3 for three radios.
            int i = 0;
            IDeviceService service = ServiceContainer.Instance.RadioService;
            IRadioDetailService radioDetailService = ServiceContainer.Instance.RadioDetailService;

            // Stays null until the first radio is scheduled; the container uuid of that job is
            // then reused so every later job joins the same server container.
            Guid? readWriteJobContainerUuid = null;
            BatchOperationJob failJob = null;
            Logger.Log("Schedule job begin.");
            foreach (RadioBase device in SelectedItems)
            {
                // Cancellation is checked only between radios, so a radio already in progress
                // finishes first, and the end log line is skipped.
                if (CancellationPending)
                {
                    return;
                }
                OnDoWorkPerDevice(ref i, service, radioDetailService, ref readWriteJobContainerUuid, ref failJob, device);
            }
            Logger.Log("Schedule job end.");
        }

        private void OnDoWorkPerDevice(ref int i, IDeviceService service, IRadioDetailService radioDetailService, ref Guid? readWriteJobContainerUuid, ref BatchOperationJob failJob, RadioBase device)
        {
            // Measurer may be null, so every sub-measurer below is started with ?. and the using
            // blocks accept a null measurer.
            using (IAutomaticPerformanceMeasurer jobmeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo("Schedule Job", _context.Type.ToString()).AddOrUpdateParameter("Serial Number", device.SerialNumber)))
            {
                ValidateEntitySet validateSet = null;
                JobRequest jobRequest = null;
                Radio radio = null;
                // Only lookup and preparation are guarded, and only CommonException is caught;
                // other exception types leave the loop and stop the remaining radios.
                try
                {
                    radio = CheckDeviceId(device, jobmeasurer, service);
                    if (isRestoreJob)
                    {
                        jobRequest = PrepareRestoreJob(jobmeasurer, radioDetailService, radio, service, out validateSet);
                    }
                    else
                    {
                        jobRequest = PrepareJob(device, jobmeasurer, radio, service, out validateSet);
                    }
                }
                catch (CommonException ex)
                {
                    // Records the failure on the server under the radio serial number, still
                    // counts the radio for progress, and returns so the radio is never scheduled.
                    failJob = CreateFailureJob(device.SerialNumber, ex);
                    service.AddBatchOperationJob(failJob);
                    i++;
                    ReportProgress(i);

                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "RMC scheduled job fail, not scheduled on server", device.SerialNumber);
                    return;
                }
               // Scheduling runs outside the try block, so a failure here is not turned into a
               // failure job.
               OnDoWorkPerDeviceUpdateContainer(service, ref readWriteJobContainerUuid, device, jobmeasurer, validateSet, jobRequest);

                i++;
                ReportProgress(i);
            }
        }

        private void OnDoWorkPerDeviceUpdateContainer(IDeviceService service, ref Guid? readWriteJobContainerUuid, RadioBase device, IAutomaticPerformanceMeasurer jobmeasurer, ValidateEntitySet validateSet, JobRequest jobRequest)
        {
            Job job;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Schedule Job on Service"))
            {
                job = service.ScheduleJob(JobContainerGuid, readWriteJobContainerUuid, jobRequest, validateSet);
            }
            LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo(device.SerialNumber + " has scheduled job");
            // Only the first non-null job sets the shared uuid; later results never overwrite it.
            if (!readWriteJobContainerUuid.HasValue && job != null)
            {
                readWriteJobContainerUuid = job.JobContainerUuid;
            }
        }

        private static RadioBase UpgradeCodeplugVersion(RadioBase device, string updateCodeplugVersion, IDeviceService service, ViewCacheNotifier viewCacheNotifier)
        {
            return device;
        }

        private static bool IsMaintenanceAfterCPUpgrade(Radio radio)
        {
            return RuntimeInfo.IsMaintenanceMode && IsGivenChangeIndicatorOnCodeplug(radio.WorkingCodeplug, ChangeIndicator.ModePolicy) &&
                !string.Equals(radio.WorkingCodeplug?.CodeplugVersion, radio.CurrentCodeplug?.CodeplugVersion);
        }

        private static bool IsGivenChangeIndicatorOnCodeplug(Codeplug codeplug, ChangeIndicator changeBit)
        {
            return codeplug != null && codeplug.ChangeIndicator != null && (codeplug.ChangeIndicator & (int)changeBit) == (int)changeBit;
        }

        /// <summary>
        /// Builds the request for a normal (non-restore) job in the order precheck and validate,
        /// build validate set, create request. The validate set compares the current and working
        /// codeplugs.
        /// </summary>
        JobRequest PrepareJob(RadioBase device, IAutomaticPerformanceMeasurer jobmeasurer, Radio radio, IDeviceService service, out ValidateEntitySet validateSet)
		{
            // A radio with mismatch flags is rejected for every job type except generating a
            // ready-job file, which does not need a codeplug on the device.
            if (device.MismatchFlags && this.JobType != JobType.GenerateCodeplugOrFirmwareReadyJobFile)
            {
                throw new LegacyCommonException(CommonErrorCode.NoCodeplugOnDevice);
            }

            SecurityFieldRequest fieldsModifyRequest;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Precheck & validate device"))
            {
                fieldsModifyRequest = PrecheckAndValidateDevice(radio);
			}

            using (jobmeasurer?.StartAutomaticSubMeasurer("Validate Set"))
            {
                validateSet = service.BuildValidateSetForScheduleJob(radio, radio.CurrentCodeplug, radio.WorkingCodeplug);
            }
            
            JobRequest jobRequest;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Create Job Request"))
            {
                jobRequest = CreateJobRequest(radio, fieldsModifyRequest);
            }
            return jobRequest;
        }

        /// <summary>
        /// Returns the security fields that the request must modify and sets supportedConnections
        /// as a side effect.
        /// </summary>
        SecurityFieldRequest PrecheckAndValidateDevice(Radio radio)
        {
            SecurityFieldRequest fieldsModifyRequest;
            if (this.JobType != JobType.GenerateCodeplugOrFirmwareReadyJobFile)
            {
                // The optional precheck callback may change the context's write-protection flag,
                // so the flag is copied back before validation uses it.
                if (this._context.ScheduleJobPreChecking != null)
                {
                    this._context.ScheduleJobPreChecking(radio);
                    IsWriteProtected = this._context.IsWriteProtected;
                }

                // Firmware-recover jobs skip device validation. They refresh only the
                // last-programmed date and force the connection to Wired.
                if (!this._context.IsFirmwareRecoverJob)
                {
                    ValidateDevice(radio, this.JobType, false, false, this.Transport, this.IsWriteProtected,
                                    this.ReadyJobtOption != ImportOption.None, out fieldsModifyRequest, out this.supportedConnections, out JobType jobType);
                    // Validation can correct the job type, and the corrected type is used later
                    // for the default job name and the request.
                    this.JobType = jobType;
                }
                else
                {
                    fieldsModifyRequest = new SecurityFieldRequest();
                    this.ValidationServiceFactory.RadioValidationService.RefreshLastProgrammedDate(fieldsModifyRequest);
                    this.supportedConnections = (int)ConnectionMethod.Wired;
                }
            }
            else
            {
                // Ready-file generation uses the overload without a corrected type, so JobType
                // stays as configured.
                ValidateDevice(radio, this.JobType, false, false, this.Transport, this.IsWriteProtected,
                this.ReadyJobtOption != ImportOption.None, out fieldsModifyRequest, out this.supportedConnections);
            }

            return fieldsModifyRequest;
        }

        /// <summary>
        /// Prepare restore job request
        /// </summary>
        JobRequest PrepareRestoreJob(IAutomaticPerformanceMeasurer jobmeasurer, IRadioDetailService radioDetailService, Radio radio, IDeviceService service, out ValidateEntitySet validateSet)
        {
            // Preparation runs in a fixed order: historical PBA, current PBA, restore-allowed
            // check, codeplug correction, device validation, validate set, request. A failure at
            // any step aborts the radio.
            try
            {
                PbaObject historical_PbaObject = GetHistoricalPbaObject(jobmeasurer, out DeviceInfo historical_DeviceInfo, out byte[] historical_xPbaBytes);
                PbaObject current_PbaObject = GetCurrentPbaObject(jobmeasurer);
                using (jobmeasurer?.StartAutomaticSubMeasurer("Validate if Restore allowed"))
                {
                    radioDetailService.PacSpecial_Validate_AllowRestore(radio, historical_PbaObject, historical_DeviceInfo, current_PbaObject);
                }

                Codeplug restoreCodeplug = GetHistoricalCodeplug(jobmeasurer, radioDetailService, historical_xPbaBytes, out List<ValidatedField> validateEntityList_RestoreJobSpecial, out bool restoreJob_PbaCanNotBeDirectlyModified);
                SecurityFieldRequest modifyField;
                using (jobmeasurer?.StartAutomaticSubMeasurer("Validate device"))
                {
                    // The restored codeplug replaces the working codeplug before validation, so
                    // both ValidateDevice and the validate set compare the current codeplug with
                    // the one being restored.
                    radio.WorkingCodeplug = restoreCodeplug;
                    radio.WorkingCodeplugUuid = restoreCodeplug.Uuid;

                    ValidateDevice(radio, this.JobType, this.isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified,
                        this.Transport, this.IsWriteProtected, this.ReadyJobtOption != ImportOption.None, out modifyField, out this.supportedConnections);
                }
                SetTemplateConfigurationName(restoreCodeplug);
                using (jobmeasurer?.StartAutomaticSubMeasurer(new OperationInfo("Validate Set", "Restore")))
                {
                    validateSet = service.BuildValidateSetForScheduleJob(radio, radio.CurrentCodeplug, radio.WorkingCodeplug);
                    // Fields collected while correcting the historical codeplug are added after
                    // the standard set is built.
                    validateSet.ValidateEntityList.AddRange(validateEntityList_RestoreJobSpecial);
                }

                JobRequest jobRequest;
                using (jobmeasurer?.StartAutomaticSubMeasurer("Create Restore Job request"))
                {
                    jobRequest = CreateRestoreJobRequest(radio, modifyField, restoreCodeplug);
                }
                return jobRequest;

            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // This exception code was introduced, in-order to differentiate the exceptions added for RestoreJob,
                // from the other exceptions, thrown as a part CombineUtility 
                throw new LegacyCommonException(CommonErrorCode.RestoreJobInternalException, ex);
            }
        }

        /// <summary>
        /// Sets the name of the template configuration.
        /// </summary>
        /// <param name="historical_Codeplug">The historical_ codeplug.</param>
        static void SetTemplateConfigurationName(Codeplug historical_Codeplug)
        {
            // DateTime.Now is local time, so it is converted to UTC. The "G" invariant format
            // gives month/day/year followed by 24-hour time, and "(UTC)" is appended.
            DateTime dateTime_UTC = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
            string name = Resources.JobName_Restore + " " + dateTime_UTC.ToString("G", CultureInfo.InvariantCulture) + "(UTC)";

            // Configuration and template are each optional; whichever exists gets both its display
            // name and its base name set to the restore name.
            if (historical_Codeplug.Configuration != null)
            {
                historical_Codeplug.Configuration.Name = name;
                historical_Codeplug.Configuration.ConfigurationBaseName = name;
            }
            if (historical_Codeplug.Template != null)
            {
                historical_Codeplug.Template.Name = name;
                historical_Codeplug.Template.TemplateBaseName = name;
            }
        }

        private Codeplug GetHistoricalCodeplug(IAutomaticPerformanceMeasurer jobmeasurer, IRadioDetailService radioDetailService, byte[] historical_xPbaBytes, out List<ValidatedField> validateEntityList_RestoreJobSpecial, out bool restoreJob_PbaCanNotBeDirectlyModified)
        {
            // The list starts with fields derived from the restore job, and the correction service
            // can add more while it fixes the historical codeplug.
            validateEntityList_RestoreJobSpecial = new List<ValidatedField>();
            Codeplug historical_Codeplug;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Correct historical Codeplug"))
            {
                validateEntityList_RestoreJobSpecial.AppendValidatedField(this.restoreJob);

                historical_Codeplug = radioDetailService.FixIncorrectData_OfHistoricalCodeplug(
                                     this.restoreJob.Codeplug, validateEntityList_RestoreJobSpecial, historical_xPbaBytes, out restoreJob_PbaCanNotBeDirectlyModified);
            }

            return historical_Codeplug;

        }

        private PbaObject GetCurrentPbaObject(IAutomaticPerformanceMeasurer jobmeasurer)
        {
            // The current codeplug must reference a PBA file; without one the restore is rejected
            // as data corruption before any server read.
            if (!restoreJob.Radio.CurrentCodeplug.FileUuid.HasValue)
                throw new LegacyCommonException(CommonErrorCode.DataCorruptioninCurrentCodeplug);
            PbaObject pbaObj;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Get current PBA"))
            {
                // Only the PBA object is kept; the device info and raw bytes are discarded.
                GetPbaObjectFromServer(restoreJob.Radio.CurrentCodeplug.FileUuid, out pbaObj, out DeviceInfo deviceInfo, out byte[] xPbaBytes);
            }
            return pbaObj;
        }

        private PbaObject GetHistoricalPbaObject(IAutomaticPerformanceMeasurer jobmeasurer, out DeviceInfo historical_DeviceInfo, out byte[] historical_xPbaBytes)
        {
            PbaObject pbaObj;
            // Any exception while reading or decoding the historical PBA is reported as
            // GetPBAFileContentFailed, including CommonException.
            try
            {
                using (jobmeasurer?.StartAutomaticSubMeasurer("Get historical PBA"))
                {
                    GetPbaObjectFromServer(restoreJob.Codeplug.FileUuid, out pbaObj, out historical_DeviceInfo, out historical_xPbaBytes);
                }

            }
            catch (System.Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.GetPBAFileContentFailed, ex);
            }
            return pbaObj;
        }

        /// <summary>
        /// Runs three checks in order: the radio has an id, a server record exists, and its
        /// timestamp matches the one held by the caller. A radio changed since it was loaded fails
        /// with TimestampMisMatch.
        /// </summary>
        private static Radio CheckDeviceId(RadioBase device, IAutomaticPerformanceMeasurer jobmeasurer, IDeviceService service)
        {
            if (!device.ID.HasValue)
                throw new LegacyCommonException(CommonErrorCode.InvalidRMRadioId);

            Radio radio;
            using (jobmeasurer?.StartAutomaticSubMeasurer("Get Radio"))
            {
                radio = service.GetRadio(device.ID.Value, true);
            }

            if (radio == null)
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.RadioDRecordNotFound);

            if (!Utility.CompareTimeStamp(radio.Timestamp, device.RadioTimestamp))
            {
                throw new LegacyCommonException(CommonErrorCode.TimestampMisMatch);
            }

            return radio;
        }

        /// <summary>
        /// Reads a PBA file from the server and splits it into the PBA object and the device info.
        /// </summary>
        protected void GetPbaObjectFromServer(Guid? PbaFileUuid, out PbaObject pbaObj, out DeviceInfo deviceInfo, out byte[] xpbaByteArray)
        {
            // PbaFileUuid must have a value, because .Value throws on null. The decoded content
            // must hold at least two parts: part 0 is the PBA and part 1 is the device info.
            xpbaByteArray = ServerAccessor.GetInstance(true, false).GetFileContent(PbaFileUuid.Value);
            List<byte[]> decodedParts = CombineTool.Decode(xpbaByteArray);
            deviceInfo = (DeviceInfo)CombineTool.ByteArrayToObject(decodedParts[1]);
            pbaObj = PbaObject.DeserializeFromBytes(decodedParts[0], false);
        }

        protected virtual JobRequest CreateJobRequest(Radio radio, SecurityFieldRequest updatedCP)
        {
			// Builds the common request without restore-specific data.
			return PrepareJobRequest(radio, updatedCP).Build();
        }

        /// <summary>
        /// Create Restore Job Request
        /// </summary>
        protected virtual JobRequest CreateRestoreJobRequest(Radio radio, SecurityFieldRequest updatedCP, Codeplug restoreCodeplug)
        {
            // Same as CreateJobRequest but attaches the restored codeplug before building.
            return PrepareJobRequest(radio, updatedCP).SetRestoreJob(restoreCodeplug).Build();
        }

        /// <summary>
        /// Add commone Job Request properties
        /// </summary>
        protected IJobRequestBuilder PrepareJobRequest(Radio radio, SecurityFieldRequest updatedCP)
        {
            string readWriteJobName = this.ReadWriteJobName;
            // A null, empty or whitespace-only name is replaced by a label plus the current UTC
            // time. Restore jobs use the restore label; other jobs use the display text of the
            // possibly corrected JobType.
            if (this.ReadWriteJobName == null || string.IsNullOrEmpty(this.ReadWriteJobName.Trim()))
            {
                DateTime dateTime_UTC = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
                if (isRestoreJob)
                {
                    readWriteJobName = Resources.JobName_Restore + " " + dateTime_UTC.ToString("G", CultureInfo.InvariantCulture) + "(UTC)";
                }
                else
                {
                    readWriteJobName = new JobTypeConverter(new ResourceWrapper()).ConvertJobTypeToString(this.JobType) + " " + dateTime_UTC.ToString("G", CultureInfo.InvariantCulture) + "(UTC)";
                }
            }

            // supportedConnections, set by the last validation for this radio, becomes the
            // request's connection method. The schedule window, UE file content, certificate
            // flags, firmware-recover flag and single-radio flag all come from the instance or the
            // context.
            return JobRequestBuilder.CreateBuilder(readWriteJobName, DefermentNumber, radio, this.JobType, (ConnectionMethod)this.supportedConnections, this.ReadyJobtOption)
			.SetSecurityField(updatedCP)
			.SetScheduleDate(this.StartDate, this.EndDate)
            .SetUEFileContent(this.UEFileContent)
			.SetSysCert(this._context.IsUserCertUninstallAllChecked,
						this._context.IsSysCertDisableAllChecked,
						this._context.IsSysCertEnableAllChcked)
			.SetFirmwareRecoverJob(this._context.IsFirmwareRecoverJob)
			.SetSingleRadio(this._context.IsSingleRadioOperation);
		}

        /// <summary>
        /// Validates the device for scheduling jobs by given job Type.
        /// </summary>
        /// <param name="d">The device.</param>
        /// <param name="transport">The transport.</param>
        /// <param name="fieldsModifyRequest">The fields to modify.</param>
        /// <param name="supportedConnections">The supported connections.</param>
        protected virtual void ValidateDevice(Radio d, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest fieldsModifyRequest, out int supportedConnections, out JobType correctedJobType)
        {
            ValidationServiceFactory.RadioValidationService.ValidateDevice(d, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transport,
                                                                            isWriteProtected, isGeneratingConfig, out fieldsModifyRequest, out supportedConnections, out correctedJobType);
        }

        /// <summary>
        /// Overload that leaves the job type unchanged. Used for ready-file generation and restore
        /// jobs.
        /// </summary>
        protected virtual void ValidateDevice(Radio d, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest fieldsModifyRequest, out int supportedConnections)
        {
            ValidationServiceFactory.RadioValidationService.ValidateDevice(d, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transport,
                                                                            isWriteProtected, isGeneratingConfig, out fieldsModifyRequest, out supportedConnections);
        }

        /// <summary>
        /// Builds a Failed batch entry in this op's container, carrying the exception's error code
        /// and message. Parameters are converted to a string only when exception data is present.
        /// </summary>
        private BatchOperationJob CreateFailureJob(string jobDescription, CommonException ex)
        {
            BatchOperationJob job = new BatchOperationJob
            {
                JobDescription = jobDescription,
                ErrorCode = ex.ErrorCode
            };
            if (ex.CommonExceptionData != null)
            {
                job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
            }
            job.JobStatus = JobStatus.Failed;
            job.JobContainerUuid = this.JobContainerGuid;
            job.ErrorMessage = ex.Message;
            return job;
        }
    }
}
