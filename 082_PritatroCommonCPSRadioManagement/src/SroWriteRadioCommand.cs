/*
 * Runs the single-radio write operation in the background and reports its progress. ExecuteCmd
 * resets the write context and builds two tables that map job statuses to a progress rate and
 * text: 10 to 50 for the read job and 60 to 100 for the write job. It then calls WriteJobProcess.
 * WriteJobProcess registers for server job events on a BackgroundWorker and obtains the radio to
 * write in one of three ways: reading the target device first, reusing the UI radio, or loading
 * the original radio. Once that radio is known, the ReadJobCompleted handler starts the device
 * write, and LocalService_SRO_CloneJobChanged advances progress from job events. Rate 100 marks
 * the end on success or failure, and reaching it unregisters the job event.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SingleRadioOperation;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SroWriteRadioCommand : SroCommandBase
    {
        /// <summary>
        /// Shared with the job event handler, which reads the write context through it; reassigned
        /// on every ExecuteCmd.
        /// </summary>
        private SROSelectRadioContext selectRadioContext;
        /// <summary>
        /// Keyed by job type; the event handler picks a status table using the job type carried by
        /// each event.
        /// </summary>
        private Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>> statusToRateDict;
        public delegate void ReadCompletedEvent();
        /// <summary>
        /// Raised when the radio to write is ready, either directly from WriteJobProcess or from
        /// the job event handler when a read job reports FINISHED; its handler starts the write.
        /// </summary>
        public event ReadCompletedEvent ReadJobCompleted;
        /// <summary>
        /// Set to true only by the job event handler, when the write job reaches FINISHED with rate
        /// 100.
        /// </summary>
        private bool isCloneSucceed;
        /// <summary>
        /// The radio whose serial number filters incoming job events; events are ignored while it
        /// is null.
        /// </summary>
        private RadioBase curUiRadio;

        protected override object ExecuteCmd(params object[] paras)
        {
            this.selectRadioContext = paras[0] as SROSelectRadioContext;
            this.statusToRateDict = new Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>>();
            // Marks the write as running and clears the progress and any error summary left from a
            // previous run.
            this.selectRadioContext.WriteRadioContext.IsWriteRadioRunning = true;
            this.selectRadioContext.WriteRadioContext.ProgressContext = new SROProgressContext();
            this.selectRadioContext.WriteRadioContext.JobErrorSummary = null;
            // FINISHED appears in both tables, at 50 here and at 100 in the write table; the event
            // handler uses that key to tell a finished read from a finished write.
            Dictionary<UIJobStatus, KeyValuePair<int, string>> readJobRateDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
            {
                {UIJobStatus.PROCESSING, new KeyValuePair<int, string>(10, Resources.RMC_Action_SRO_Reading) },
                {UIJobStatus.PENDING, new KeyValuePair<int, string>(20, Resources.RMC_Action_SRO_Reading) },
                {UIJobStatus.VALIDATING, new KeyValuePair<int, string>(30, Resources.RMC_Action_SRO_Processing) },
                {UIJobStatus.VALIDATED, new KeyValuePair<int, string>(40, Resources.RMC_Action_SRO_Processing) },
                {UIJobStatus.FINISHED, new KeyValuePair<int, string>(50, Resources.RMC_Action_SRO_Processing) },

            };
            Dictionary<UIJobStatus, KeyValuePair<int, string>> writeJobRateDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
            {
                {UIJobStatus.CLONING, new KeyValuePair<int, string>(60, Resources.RMC_Action_SRO_Processing)},
                {UIJobStatus.VALIDATED, new KeyValuePair<int, string>(70, Resources.RMC_Action_SRO_Processing)},
                {UIJobStatus.PROCESSING, new KeyValuePair<int, string>(80, Resources.RMC_Action_SRO_Processing)},
                {UIJobStatus.WRITING, new KeyValuePair<int, string>(90, Resources.RMC_Action_SRO_Writing)},
                {UIJobStatus.FINISHED, new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_Writing_Completed)}

            };
            this.statusToRateDict.Add(JobType.Read, readJobRateDict);
            this.statusToRateDict.Add(JobType.Write, writeJobRateDict);
            return WriteJobProcess(this.selectRadioContext) ;
        }

        public bool WriteJobProcess(SROSelectRadioContext selectRadioContext)
        {
            isCloneSucceed = false;
            // Title
            selectRadioContext.WriteRadioContext.ProgressContext.Title = Resources.RMC_SRO_Write;
            // This job could not cancel
            selectRadioContext.WriteRadioContext.ProgressContext.IsSupportCancel = false;
            selectRadioContext.WriteRadioContext.ProgressContext.Rate = 0;

            var scheduleJobContext = new ScheduleJobContext();
            scheduleJobContext.TypeReadGenerateConfigurationOrTemplate = false;
            scheduleJobContext.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
            // When the schedule context reports false, the rate is pushed to 100, which the
            // handler below treats as the end, and then back to 0 so the bar starts empty.
            scheduleJobContext.boolValueChanaged += (value) =>
            {
                if (!value)
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 0;
                }
            };

            // when rate is 100, close dialog.
            selectRadioContext.WriteRadioContext.ProgressContext.RateValueChanaged += (value) =>
            {
                // Reaching 100 by any path stops listening for job events and clears
                // IsWriteRadioRunning.
                if (value == 100)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent(LocalService_SRO_CloneJobChanged);
                    selectRadioContext.WriteRadioContext.IsWriteRadioRunning = false;
                }
            };

            // async start
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                // Registered before any job is started here, and unregistered only when Rate
                // reaches 100.
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(LocalService_SRO_CloneJobChanged);
                // Shows the cloning text at the CLONING rate of 60, then calls
                // SroUtility.WriteDevice with the UI radio's serial number and both flags if
                // CheckRadioIfAvailable accepts the first selected device. Otherwise it throws.
                // Inside DoWork, that exception reaches RunWorkerCompleted as e.Error; from the
                // job event handler, the catch there turns it into the failure state.
                ReadJobCompleted += () =>
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Cloning;
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = statusToRateDict[JobType.Write][UIJobStatus.CLONING].Key;

                    if (CheckRadioIfAvailable(selectRadioContext.SelectedDevices[0]))
                    {
                        SroUtility.Instance.WriteDevice(selectRadioContext.WriteRadioContext.UIRadio.SerialNumber,
                            selectRadioContext,
                            selectRadioContext.WriteRadioContext.IsApplyConfiguration,
                            selectRadioContext.WriteRadioContext.IsCombineRadioIdentity);
                    }
                    else
                    {
                        throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.RM_API_IDENTITY_NO_RR_COLLECT);
                    }

                    // With no watched radio, the job event handler drops every event, so the rate
                    // is set to 100 directly.
                    if (curUiRadio == null)
                    {
                        selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    }
                };
                // Example: UI radio serial A, original radio serial A and selected device B make
                // both flags true, so the device is read first. Selected device A makes both
                // false, and the original radio is loaded instead.
                selectRadioContext.WriteRadioContext.IsCombineRadioIdentity = selectRadioContext.WriteRadioContext.UIRadio.SerialNumber != selectRadioContext.SelectedDevices[0].SerialNumber;

                selectRadioContext.WriteRadioContext.IsApplyConfiguration = selectRadioContext.WriteRadioContext.OriginalRadio.SerialNumber != selectRadioContext.SelectedDevices[0].SerialNumber;

                // Apply with combine reads the device and waits for that read job's FINISHED
                // event; apply without combine uses the UI radio at once. Otherwise the original
                // radio is loaded and used at once.
                if (selectRadioContext.WriteRadioContext.IsApplyConfiguration)
                {
                    // start read job
                    if (selectRadioContext.WriteRadioContext.IsCombineRadioIdentity)
                    {
                        selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;

                        // Read Job
                        curUiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, scheduleJobContext);
                        // A null read result ends the operation at rate 100 without writing.
                        if (curUiRadio == null)
                        {
                            selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                            return;
                        }
                    }
                    else
                    {
                        curUiRadio = selectRadioContext.WriteRadioContext.UIRadio;
                        ReadJobCompleted?.Invoke();
                    }
                }
                else
                {
                    string radioId = selectRadioContext.WriteRadioContext.OriginalRadio.SerialNumber;

                    // Get Radio Information
                    Radio radio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(radioId, false);
                    // A working codeplug with no configuration UUID is combined with the currently
                    // opened configuration before it becomes the original radio to write.
                    if (radio.WorkingCodeplug.ConfigurationUuid == null)
                    {
                        var radioIdentityHandler = new RadioIdentityHandler();
                        Configuration config = SroUtility.GetOpenedConfiguration();
                        selectRadioContext.WriteRadioContext.OriginalRadio = radioIdentityHandler.Combine(radio, config);
                    }
                    curUiRadio = selectRadioContext.WriteRadioContext.OriginalRadio;
                    ReadJobCompleted?.Invoke();
                }
            };
            // Any exception from DoWork, including one thrown by the ReadJobCompleted handler,
            // ends progress at 100 with the write-failed text.
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_SRO_Error_FailedToWriteDevice;
                }
                bw.Dispose();
            };
            bw.RunWorkerAsync();
            return isCloneSucceed;
        }

        private void LocalService_SRO_CloneJobChanged(JobSummaryViewEntity jobSummary)
        {
            // Events that arrive before the progress context and the watched radio exist are
            // dropped.
            if (selectRadioContext.WriteRadioContext.ProgressContext == null || curUiRadio == null)
            {
                return;
            }

            // Only events that SroUtility accepts for the watched radio's serial number are
            // handled.
            if (!SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, curUiRadio.SerialNumber))
            {
                return;
            }

            // Encounter error (maybe timeout, etc.), then return.
            if (jobSummary.ErrorCode.HasValue)
            {
                // Any error code ends the operation at 100 and keeps the converted job as the
                // error summary.
                selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                JobBase jobSummaryModel = ModelConverter.ToUiModel(jobSummary);
                selectRadioContext.WriteRadioContext.JobErrorSummary = jobSummaryModel;
                return;
            }

            // Other summary types are ignored.
            if (jobSummary is ReadWriteJobViewSummary)
            {
                try
                {
                    ReadWriteDeviceJob uiJob = ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob;
                    UIJobStatus? curJobStatus = uiJob.UIJobStatus;

                    // A job type without a table, or a null status cast to UIJobStatus, throws
                    // here and is handled by the catch below as a failed write.
                    Dictionary<UIJobStatus, KeyValuePair<int, string>> bt = statusToRateDict[(JobType)uiJob.JobType];
                    if (bt.ContainsKey((UIJobStatus)curJobStatus))
                    {
                        // A FINISHED key of 100 comes only from the write table, so it marks the
                        // write as done and refreshes the radio info. A read job's FINISHED, with
                        // key 50, raises ReadJobCompleted, which starts the write.
                        if (curJobStatus == UIJobStatus.FINISHED)
                        {
                            // Write Job Completed
                            if (bt[(UIJobStatus)curJobStatus].Key == 100)
                            {
                                // refresh radio info
                                ShowSroWriteRadioDialogCommand.GetRadioInfo(selectRadioContext.WriteRadioContext
                                    , selectRadioContext.WriteRadioContext.UIRadio.SerialNumber
                                    , false);
                                isCloneSucceed = true;
                            }
                            else
                            {
                                // Read Job Completed
                                ReadJobCompleted?.Invoke();
                            }
                        }

                        // The rate only moves forward. For example, at 80 after PROCESSING, a
                        // later VALIDATED (70) leaves both rate and text unchanged.
                        if (selectRadioContext.WriteRadioContext.ProgressContext.Rate < bt[(UIJobStatus)curJobStatus].Key)
                        {
                            selectRadioContext.WriteRadioContext.ProgressContext.Rate = bt[(UIJobStatus)curJobStatus].Key;
                            selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = bt[(UIJobStatus)curJobStatus].Value;
                        }
                    }
                    else
                    {
                        // A status missing from the job's table is treated as a failed write.
                        selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                        selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_SRO_Error_FailedToWriteDevice;
                    }
                }
                catch
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_SRO_Error_FailedToWriteDevice;
                }
            }
        }
    }
}
