/*
 * Runs a single-radio firmware upgrade or recovery as a chain of server jobs: read the radio,
 * upgrade its firmware, write the configuration back, and, in recovery, read it again to
 * resynchronize. ExecuteCmd builds a temporary radio, lets the user pick a firmware package and
 * fills per-phase tables that map each job status to a progress percentage and caption.
 * UpgradeJobProcess then starts the first read on a BackgroundWorker and shows the progress
 * dialog. Server job events reach LocalService_SRO_UpgradeJobChanged, which moves the progress bar
 * and raises ReadJobCompleted, UpgradeJobCompleted or WriteJobCompleted; the handlers attached to
 * those events start the next phase. Any failure or finish drives Rate to 100, which unregisters
 * the job-event handler.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SroUpgradeDeviceCommand : SroCommandBase
    {
        #region Variable
        /// <summary>
        /// Progress model shared by the dialog, the worker and the job-event handler; every phase
        /// moves its Rate and ProgressDescription, and setting Rate to 100 ends the run.
        /// </summary>
        private SROProgressContext upgradeDeviceProgressContext;
        /// <summary>
        /// Per job type, maps each expected job status to a progress percentage and caption. A
        /// status missing from its phase table is treated as an error by the job-event handler.
        /// </summary>
        private Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>> statusToRateDict;
        private bool isUpgradeSucceed;//The variable was used for indicating the job result
        /// <summary>
        /// Chooses the ending after the write succeeds: when set, WriteJobCompleted starts a
        /// resynchronization read; otherwise the write success finishes the run. Only the recovery
        /// tables include the JobType.SyncRead entry that this path reads.
        /// </summary>
        protected bool isFirmwareRecover;
        #endregion
        #region variable
        /// <summary>
        /// Radio returned by the latest read. The job-event handler ignores every event while it is
        /// null and matches events against its serial number.
        /// </summary>
        private RadioBase uiRadio;
        /// <summary>
        /// False until the first read succeeds. After that, later read-type (Undefined) job events
        /// are matched against the SyncRead table instead of the read table.
        /// </summary>
        protected bool isSynchronizationRead;
        #endregion
        #region Delegate Event
        /// <summary>
        /// Raised by the job-event handler when the first read succeeds; the handler attached in
        /// UpgradeJobProcess starts the firmware upgrade.
        /// </summary>
        public delegate void ReadCompletedEvent();
        public event ReadCompletedEvent ReadJobCompleted;

        /// <summary>
        /// Raised when the firmware upgrade job reports Success; the attached handler schedules the
        /// write job.
        /// </summary>
        public delegate void UpgradeCompletedEvent();
        public event UpgradeCompletedEvent UpgradeJobCompleted;

        /// <summary>
        /// Raised when the write job succeeds and isFirmwareRecover is set; the attached handler
        /// starts the resynchronization read.
        /// </summary>
        public delegate void WriteCompletedEvent();
        public event WriteCompletedEvent WriteJobCompleted;
        #endregion

        #region Public Method
        /// <summary>
        /// paras[0] must be an SROSelectRadioContext with at least one selected device; only the
        /// first device is used. Returns null when the user cancels or setup fails.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            SROSelectRadioContext selectRadioContext = paras[0] as SROSelectRadioContext;

            string selectedRadioSerialNumber = selectRadioContext.SelectedDevices[0].SerialNumber;

            ObservableCollection<RadioBase> tempUIReadRadios = new ObservableCollection<RadioBase>();
            RadioBase tempRadio = null;
            try
            {
                // A CommonException is shown using its localized resource text. Any other
                // exception is reported as device not found, and the command ends with null.
                tempRadio = this.LocalService.GenerateTempRadioForSROOperation(selectRadioContext.SelectedDevices[0], SROOperationMode.FirmwareUpgrade);
            }
            catch (CommonException ex)
            {
                string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourcesWrapper.GetResourceValue(ex.ErrorId, ex.CommonExceptionData.Paramters));
                Interaction.ShowNotificationDialog(message, Resources.Validator_MessageBox_Caption);
                return null;
            }
            catch
            {
                Interaction.ShowNotificationDialog(Resources.RMC_DEVICE_NOT_FOUND, Resources.Validator_MessageBox_Caption);
                return null;
            }
            tempUIReadRadios.Add(tempRadio);
            tempUIReadRadios.Select(d => d.Clone() as RadioBase).ToList();

            // Builds the firmware choices for the one temporary radio. An empty or null list means
            // no compatible package, and the command stops.
            SelectFirmwareContext selectFirmware = GenerateSelectFirmwareContext(tempUIReadRadios);

            if (selectFirmware.Firmwares != null && selectFirmware.Firmwares.Any())
            {
                selectFirmware.IsSingleRadioOperation = true;
                Interaction.ShowSelectFirmwareDialog(selectFirmware);
                // The dialog sets CancelCommandExecuted when the user backs out. In that case no
                // tables are built and no job is started.
                if (selectFirmware.CancelCommandExecuted)
                    return null;
            }
            else
            {
                Interaction.ShowNotificationDialog(Resources.Waring_NoCompatiblePackage, Resources.Validator_MessageBox_Caption);
                return null;
            }

            // Both fields are rebuilt on every execution, so tables from an earlier run are never
            // reused.
            statusToRateDict = new Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>>();
            upgradeDeviceProgressContext = new SROProgressContext();

            // The read phase fills 10–40 percent; for example, a Processing event moves the bar to
            // 30 with the processing caption.
            Dictionary<UIJobStatus, KeyValuePair<int, string>> readPhaseStatusToRate = new Dictionary<UIJobStatus, KeyValuePair<int, string>>()
            {
                { UIJobStatus.Queued, new KeyValuePair<int, string>(10, Resources.RMC_Action_SRO_Reading) },
                { UIJobStatus.Transmitting, new KeyValuePair<int, string>(20, Resources.RMC_Action_SRO_Reading) },
                { UIJobStatus.Processing, new KeyValuePair<int, string>(30, Resources.RMC_Action_SRO_Processing) },
                { UIJobStatus.Queued_To_Retry, new KeyValuePair<int, string>(35, Resources.RMC_Action_SRO_Processing) },
                { UIJobStatus.Success, new KeyValuePair<int, string>(40, Resources.RMC_Action_SRO_Processing) },
            };

            // The upgrade phase uses only two statuses, 45 and 50 percent; only its captions
            // depend on recover mode.
            Dictionary<UIJobStatus, KeyValuePair<int, string>> upgradePhaseStatusToRate = new Dictionary<UIJobStatus, KeyValuePair<int, string>>();

            if (selectFirmware.IsRecover)
            {
                upgradePhaseStatusToRate.Add(UIJobStatus.UpdateInProgress, new KeyValuePair<int, string>(45, Resources.RMC_Action_SRO_Recovering));
                upgradePhaseStatusToRate.Add(UIJobStatus.Success, new KeyValuePair<int, string>(50, Resources.RMC_Action_SRO_RecoverCompleted));
            }
            else
            {
                upgradePhaseStatusToRate.Add(UIJobStatus.UpdateInProgress, new KeyValuePair<int, string>(45, Resources.RMC_Action_SRO_Upgrading));
                upgradePhaseStatusToRate.Add(UIJobStatus.Success, new KeyValuePair<int, string>(50, Resources.RMC_Action_SRO_UpgradeCompleted));
            }

            Dictionary<UIJobStatus, KeyValuePair<int, string>> writePhaseStatusToRate = new Dictionary<UIJobStatus, KeyValuePair<int, string>>();

            // Recovery compresses the write into 55–75 percent to leave room for the resync read
            // at 80–100. A normal upgrade spreads the write over 70–100, so its Success at 100
            // ends the bar.
            if (selectFirmware.IsRecover)
            {
                writePhaseStatusToRate.Add(UIJobStatus.Initialized, new KeyValuePair<int, string>(55, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Queued_To_Retry, new KeyValuePair<int, string>(60, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Queued, new KeyValuePair<int, string>(65, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Waiting, new KeyValuePair<int, string>(70, Resources.RMC_Action_SRO_Writing));
                writePhaseStatusToRate.Add(UIJobStatus.Success, new KeyValuePair<int, string>(75, Resources.RMC_Action_SRO_Writing));
            }
            else
            {
                writePhaseStatusToRate.Add(UIJobStatus.Initialized, new KeyValuePair<int, string>(70, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Queued_To_Retry, new KeyValuePair<int, string>(75, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Queued, new KeyValuePair<int, string>(80, Resources.RMC_Action_SRO_Processing));
                writePhaseStatusToRate.Add(UIJobStatus.Waiting, new KeyValuePair<int, string>(90, Resources.RMC_Action_SRO_Writing));
                writePhaseStatusToRate.Add(UIJobStatus.Success, new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_Writing));
            }

            // Used only in recovery. It is reached after isSynchronizationRead is set, when read
            // events arrive again after the write.
            Dictionary<UIJobStatus, KeyValuePair<int, string>> syncReadPhaseStatusToRate = new Dictionary<UIJobStatus, KeyValuePair<int, string>>()
            {
                { UIJobStatus.Queued, new KeyValuePair<int, string>(80, Resources.RMC_Action_SRO_Reading) },
                { UIJobStatus.Transmitting, new KeyValuePair<int, string>(85, Resources.RMC_Action_SRO_Reading) },
                { UIJobStatus.Processing, new KeyValuePair<int, string>(90, Resources.RMC_Action_SRO_Processing) },
                { UIJobStatus.Queued_To_Retry, new KeyValuePair<int, string>(95, Resources.RMC_Action_SRO_Processing) },
                { UIJobStatus.Success, new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_Processing) },
            };
            

            // Read jobs report JobType.Undefined, so the read table is stored under that key. The
            // job-event handler indexes this dictionary by the job's own type.
            statusToRateDict.Add(JobType.Undefined, readPhaseStatusToRate);
            statusToRateDict.Add(JobType.FwUpgrade, upgradePhaseStatusToRate);
            statusToRateDict.Add(JobType.Write, writePhaseStatusToRate);
            if (selectFirmware.IsRecover)
            {
                statusToRateDict.Add(JobType.SyncRead, syncReadPhaseStatusToRate);
            }
            // Starts the job chain and opens the progress dialog. Afterwards the command always
            // reports true.
            UpgradeJobProcess(selectRadioContext, selectFirmware);

            isUpgradeSucceed = true;
            return isUpgradeSucceed;
        }
        /// <summary>
        /// Upgrade radio job process, several phases for a radio job. 1.read, 2.fw upgrade, 3.write The phase need more time to execute
        /// Ui should handle it.
        /// </summary>
        /// <param name="selectRadioContext"></param>
        /// <param name="selectFirmwareContext"></param>
        public void UpgradeJobProcess(SROSelectRadioContext selectRadioContext, SelectFirmwareContext selectFirmwareContext)
        {
            // Reset here so that only a completion path in the job-event handler can set it again
            // before ExecuteCmd overwrites it.
            isUpgradeSucceed = false;
            string selectedRadioSerialNumber = selectRadioContext.SelectedDevices[0].SerialNumber;
            upgradeDeviceProgressContext.Title = selectFirmwareContext.IsRecover ?
                Resources.RMC_Title_SRO_RecoverStatus : Resources.RMC_Title_SRO_UpgradeStatus;
            // The chain cannot be cancelled from the dialog, because jobs already queued on the
            // server would continue.
            upgradeDeviceProgressContext.IsSupportCancel = false;
            upgradeDeviceProgressContext.Rate = 0;

            // Context for the first read. IsFirmwareRecoverJob passes recover mode on to the job
            // that SroUtility schedules. The same context is reused for the resync read.
            ScheduleJobContext jobContext = new ScheduleJobContext()
            {
                TypeReadGenerateConfigurationOrTemplate = true,
                TypeReadGenerateConfigurationOrTemplateApplyToRadio = true,
                IsFirmwareRecoverJob = selectFirmwareContext.IsRecover
            };

            // A false value from the job context ends the progress at 100, and that also
            // unregisters the job-event handler.
            jobContext.boolValueChanaged += value =>
            {
                if (!value)
                    upgradeDeviceProgressContext.Rate = 100;
                return;
            };

            // Once Rate is set to 100 for any reason (success, error or a false job-context
            // value), the handler stops listening for server job events. Delegates over the same
            // instance method and target compare equal, so the new wrapper matches the one passed
            // at registration.
            upgradeDeviceProgressContext.RateValueChanaged += value =>
            {
                if (value == 100)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent(new LocalService.LocalService.SingleRadioOperationJobEvtDelegate(LocalService_SRO_UpgradeJobChanged));
                }

                return;
            };


            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                // Registered on the worker before the read is scheduled, so events for this read
                // cannot arrive before a handler exists.
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(new LocalService.LocalService.SingleRadioOperationJobEvtDelegate(LocalService_SRO_UpgradeJobChanged));
                // Read completed event
                ReadJobCompleted += () =>
                    {
                        // First the bar jumps to 45 percent with the upgrade caption, then the
                        // chosen firmware is checked against what the read found.
                        bool isFailure = false;
                        upgradeDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.FwUpgrade][UIJobStatus.UpdateInProgress].Value;
                        upgradeDeviceProgressContext.Rate = statusToRateDict[JobType.FwUpgrade][UIJobStatus.UpdateInProgress].Key;

                        // When the check fails, for example because the radio already runs the
                        // selected version, the user is told and no upgrade is attempted.
                        if (!LocalService.CheckFirmwareAfterReadRadio(selectFirmwareContext))
                        {

                            SroUtility.Instance.ShowNotificationDialogDuringProgress(Resources.RMC_SROUpgrade_DoNotSupportEqualFirmwareUpgrade,
                                Resources.Validator_MessageBox_Caption);
                            isFailure = true;

                        }

                        if(!isFailure)
                        {
                            // UpdateDevice's result is stored as a failure flag, so a true return
                            // ends the run at 100 percent.
                            isFailure = UpdateDevice(selectRadioContext, selectFirmwareContext);
                            if (isFailure)
                            {
                                upgradeDeviceProgressContext.Rate = 100;
                                return;
                            }
                        }
                        else
                        {
                            upgradeDeviceProgressContext.Rate = 100;
                        }
                        return;
                };

                // The bar moves to the write phase's Initialized entry, 70 percent normally or 55
                // in recovery, before the write is scheduled.
                UpgradeJobCompleted += () =>
                {
                    upgradeDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.Write][UIJobStatus.Initialized].Value;
                    upgradeDeviceProgressContext.Rate = statusToRateDict[JobType.Write][UIJobStatus.Initialized].Key;

                    // Get new upgraded radio version.
                    Radio upgradedRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(selectedRadioSerialNumber,false);

                    // Write
                    ScheduleJobContext newJobContext = CreateWriteJobContext(upgradedRadio);
                    // The write job runs on the server. Its status events come back through
                    // LocalService_SRO_UpgradeJobChanged under JobType.Write.
                    CommandHandlerFactory.GetCommandHandlerInstance().ScheduleJobCommand.Execute(newJobContext);

                    return;
                };


                WriteJobCompleted += () =>
                {

                    // This lookup needs the SyncRead table, which exists only in recovery; the
                    // event is raised only when isFirmwareRecover is set.
                    upgradeDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.SyncRead][UIJobStatus.Queued].Value;
                    upgradeDeviceProgressContext.Rate = statusToRateDict[JobType.SyncRead][UIJobStatus.Queued].Key;

                    // Marks the shared first-read context as a synchronization read before it is
                    // passed to ReadDevice again.
                    jobContext.IsSynchronizationRead = true;
                    upgradeDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;
                    // If the radio can no longer be reached, this throws LegacyCommonException
                    // instead of scheduling a read.
                    if (CheckRadioIfAvailable(selectRadioContext.SelectedDevices[0]))
                    {
                        uiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, jobContext);
                        // A null result means the resync read could not start, so the progress is
                        // closed at 100.
                        if (uiRadio == null)
                        {
                            upgradeDeviceProgressContext.Rate = 100;
                            return;
                        }
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.SRO_DeviceNotFound);
                    }


                    return;
                };

                // The initial read is the only phase run directly on the worker; every later phase
                // starts from the event handlers above.
                upgradeDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;
                // Read
                uiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, jobContext);

                // A null radio means the read was not started. Setting Rate to 100 closes the
                // progress and unregisters the event handler, and the job-event handler would
                // ignore events anyway while uiRadio is null.
                if (uiRadio == null)
                {
                    upgradeDeviceProgressContext.Rate = 100;
                }

                return;

            };

            bw.RunWorkerCompleted += (sender, e) =>
            {
                // Error is set only when DoWork threw, meaning the registration, handler setup or
                // initial read failed.
                if (e.Error != null)
                {
                    upgradeDeviceProgressContext.Rate = 100;
                    HandleError();
                }
                bw.Dispose();
                return;
            };
            // The worker starts before the progress dialog opens, so job events may already be
            // moving the bar when the dialog appears.
            bw.RunWorkerAsync();

            // Shows the dialog bound to the shared progress context.
            Pritatro.CommonCPS.RadioManagement.InteractionHelper.InteractionFactory.GetInstance().ShowSROProgressDialog(upgradeDeviceProgressContext);


        }
        #endregion


        #region Private Method
        /// <summary>
        /// Job Event method
        ///     1. read completed event -> fw upgrade
        ///     2. fwUpgrade completed event -> write
        ///     3. write completed event -> synchronization read
        /// </summary>
        /// <param name="jobSummary"></param>
        private void LocalService_SRO_UpgradeJobChanged(JobSummaryViewEntity jobSummary)
        {
            // Events can arrive before the first read returns a radio; those events are dropped.
            if (upgradeDeviceProgressContext == null || uiRadio == null)
                return;

            // Filters out server events that do not belong to this radio's operation.
            if (!SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, uiRadio.SerialNumber))
                return;

            // Reports any error carried by the job summary through the progress context. An event
            // with an error code then stops here.
            SroUtility.Instance.HandleSingleRadioOperationException(jobSummary, upgradeDeviceProgressContext, LocalService_SRO_UpgradeJobChanged);

            if (jobSummary.ErrorCode != null)
                return;


            try
            {
                // Read and write jobs arrive as ReadWriteJobViewSummary; firmware upgrade jobs
                // arrive as BatchOpJobViewSummary.
                if (jobSummary is ReadWriteJobViewSummary)
                {
                    ReadWriteDeviceJob job = ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob;
                    UIJobStatus? jobStatus = job.UIJobStatus;

                    // A job type that has no table throws KeyNotFoundException. The catch block at
                    // the end turns that into an error and ends the run at 100.
                    Dictionary<UIJobStatus, KeyValuePair<int, string>> statusToRate = statusToRateDict[(JobType)job.JobType];

                    // Read events after the first successful read belong to the resync read. For
                    // example, a read Processing event goes to 90 percent instead of 30.
                    if (job.JobType == JobType.Undefined && isSynchronizationRead)
                    {
                        statusToRate = statusToRateDict[JobType.SyncRead];
                    }

                    // A null status throws on the cast and ends in the catch block. A status that
                    // is not in the phase table is treated as a failed job.
                    if (statusToRate.ContainsKey((UIJobStatus)jobStatus))
                    {
                        if (job.JobType == JobType.Write && jobStatus == UIJobStatus.Success)
                        {
                            // In recovery, a write success is not the end: it starts the resync
                            // read.
                            if (isFirmwareRecover)
                            {
                                if (WriteJobCompleted != null)
                                    WriteJobCompleted();
                            }
                            else
                            {
                                isUpgradeSucceed = true;
                                Application.Current.Dispatcher.BeginInvoke((Action)(
                                    () => Interaction.ShowNotificationDialog(Resources.RMC_SRO_Completed_Operation,
                                    (isFirmwareRecover ? Resources.RMC_Title_Recover : Resources.RMC_Title_Upgrade))));
                            }
                        }
                        else
                        {
                            // The first read success starts the upgrade. A read success after that
                            // point is the resync read, which completes recovery.
                            if (job.JobType == JobType.Undefined && jobStatus == UIJobStatus.Success)
                            {
                                if (isSynchronizationRead)
                                {
                                    isUpgradeSucceed = true;
                                    Application.Current.Dispatcher.BeginInvoke((Action)(
                                    () => Interaction.ShowNotificationDialog(Resources.RMC_SRO_Completed_Operation,
                                    (isFirmwareRecover ? Resources.RMC_Title_Recover : Resources.RMC_Title_Upgrade))));
                                }
                                else
                                {
                                    // Set before ReadJobCompleted is raised, so read events that
                                    // arrive while the upgrade runs are matched against the
                                    // SyncRead table.
                                    isSynchronizationRead = true;

                                    if (ReadJobCompleted != null)
                                        ReadJobCompleted();
                                }
                            }
                        }

                        // Progress never moves backward. For example, after a write Queued event
                        // sets 80, a later Queued_To_Retry at 75 leaves the bar at 80 and keeps
                        // its caption.
                        if (upgradeDeviceProgressContext.Rate < statusToRate[(UIJobStatus)jobStatus].Key)
                        {
                            upgradeDeviceProgressContext.Rate = statusToRate[(UIJobStatus)jobStatus].Key;
                            upgradeDeviceProgressContext.ProgressDescription = statusToRate[(UIJobStatus)jobStatus].Value;
                        }
                    }
                    else
                    {
                        // An unexpected status for a read or write job ends the run and reports
                        // the upgrade as failed.
                        upgradeDeviceProgressContext.Rate = 100;
                        HandleError();
                        return;
                    }
                }
                else if (jobSummary is BatchOpJobViewSummary)
                {
                    OpJob job = ModelConverter.ToUiModel(jobSummary) as OpJob;
                    // Batch events of any other job type are ignored.
                    if (job.JobType == JobType.FwUpgrade)
                    {
                        UIJobStatus? jobStatus = job.UIJobStatus;
                        Dictionary<UIJobStatus, KeyValuePair<int, string>> statusToRate = statusToRateDict[(JobType)job.JobType];

                        if (statusToRate.ContainsKey((UIJobStatus)jobStatus))
                        {
                            // Success raises the write phase first. That handler sets 70 or 55,
                            // which is above the upgrade table's 50, so the rate step below leaves
                            // the bar unchanged.
                            if (jobStatus == UIJobStatus.Success)
                            {
                                if (UpgradeJobCompleted != null)
                                    UpgradeJobCompleted();
                            }

                            if (upgradeDeviceProgressContext.Rate < statusToRate[(UIJobStatus)jobStatus].Key)
                            {
                                upgradeDeviceProgressContext.Rate = statusToRate[(UIJobStatus)jobStatus].Key;
                                upgradeDeviceProgressContext.ProgressDescription = statusToRate[(UIJobStatus)jobStatus].Value;
                            }
                        }
                        else
                        {
                            // An unmapped upgrade status is handled like an unmapped read or write
                            // status.
                            upgradeDeviceProgressContext.Rate = 100;
                            HandleError();
                            return;
                        }
                        
                    }
                }
            }
            catch
            {
                // Any exception in this handler, including a failure inside the phase handlers it
                // raised, ends the run at 100 and reports a failed upgrade.
                upgradeDeviceProgressContext.Rate = 100;
                HandleError();
                return;
            }
        }

        /// <summary>
        /// Virtual so derived commands can supply their own firmware list. By default it passes the
        /// radios as a plain list to the local service.
        /// </summary>
        protected virtual SelectFirmwareContext GenerateSelectFirmwareContext(ObservableCollection<RadioBase> selectedRadioCollection)
        {
            return this.LocalService.GenerateSelectFirmwareContext(selectedRadioCollection.ToList());
        }

        /// <summary>
        /// Always reports the upgrade-failed code, whatever the actual cause was.
        /// </summary>
        protected virtual void HandleError()
        {
            CommonException e = new LegacyCommonException(CommonErrorCode.SRO_UpgradeFailed);
            SroUtility.Instance.HandleSingleRadioOperationException(e);
        }

        /// <summary>
        /// Builds a write job for the radio record read back after the upgrade. Its own bool
        /// callback ends the progress at 100 on false, like the read context does.
        /// </summary>
        protected virtual ScheduleJobContext CreateWriteJobContext(Radio upgradedRadio)
        {
            ScheduleJobContext jobContext = new ScheduleJobContext();
            jobContext.boolValueChanaged += value =>
            {
                if (!value)
                    upgradeDeviceProgressContext.Rate = 100;
                return;
            };

            jobContext.IsSingleRadioOperation = true;
            // Converts the server radio entity to the UI model and wraps it as the only radio in
            // the job.
            jobContext.Radios = new ObservableCollection<RadioBase>() { ModelConverter.ToUiModel(upgradedRadio, true) };
            jobContext.Type = ScheduledJobType.Write;
            jobContext.TypeWriteNoSwitchover = true;
            jobContext.ConnectionMethod = TransportPreference.Bluetooth;
            return jobContext;
        }

        /// <summary>
        /// A true return means the upgrade failed to start; the read-completed handler acts on it
        /// that way.
        /// </summary>
        protected virtual bool UpdateDevice(SROSelectRadioContext context, SelectFirmwareContext selectFirmwareContext)
        {
            return SroUtility.Instance.UpgradeDevice(context, selectFirmwareContext);
        }
        
        #endregion
    }
}
