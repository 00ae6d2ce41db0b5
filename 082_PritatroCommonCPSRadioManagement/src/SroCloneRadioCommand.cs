/*
 * Clones one selected radio in two phases: a read (configuration) job, then a clone job, with
 * their progress shown in a dialog. ExecuteCmd builds a table that maps each job type and UI job
 * status to a progress rate and description, then calls CloneJobProcess. That method registers for
 * server job events, starts the read on a BackgroundWorker and shows the progress dialog.
 * LocalService_SRO_CloneJobChanged advances the rate from the table; a read-job Succeed (rate 50)
 * raises ReadJobCompleted, whose handler starts the clone. Any path that sets Rate to 100
 * unregisters the event handler, and a clone-job Succeed (rate 100) sets isCloneSucceed.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SroCloneRadioCommand : SroCommandBase
    {
        #region Private Property

        /// <summary>
        /// Progress state shared by the worker, the job-event handler and the dialog; setting Rate
        /// to 100 is the single end signal for a run.
        /// </summary>
        private SROProgressContext cloneDeviceProgressContext;
        /// <summary>
        /// For each job type, maps a UI job status to a rate percent and a description; the read
        /// job spans 10 to 50 and the clone job 60 to 100.
        /// </summary>
        private Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>> statusToRateDict;
        /// <summary>
        /// Set to true only when a Succeed status maps to rate 100, which in the table is the clone
        /// job.
        /// </summary>
        private bool isCloneSucceed;
        /// <summary>
        /// First assigned by ReadDevice, then replaced through CloneDevice's out parameter; while
        /// it is null, job events are ignored.
        /// </summary>
        private RadioBase uiRadio;

        #endregion


        /// <summary>
        /// Raised by the job-event handler when the read job succeeds; the handler for it is reset
        /// on each run.
        /// </summary>
        public event ReadCompletedEvent ReadJobCompleted;
        public delegate void ReadCompletedEvent();
        
        
        /// <summary>
        /// paras[0] must be an SROSelectRadioContext with at least one selected device. The command
        /// returns true whatever the clone result; only the notification depends on it.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            SROSelectRadioContext selectRadioContext = paras[0] as SROSelectRadioContext;


            var serialNumber = selectRadioContext.SelectedDevices[0].SerialNumber;

            // Rebuilt on each execution, so every run starts from a fresh table.
            statusToRateDict = new Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>>();
            //step 1: read device
            var writeDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>()
            {
                {  UIJobStatus.Executing,new KeyValuePair<int, string>( 10,Resources.RMC_Action_SRO_Reading) },
                {  UIJobStatus.Submitted,new KeyValuePair<int, string>( 20,Resources.RMC_Action_SRO_Reading) },
                {  UIJobStatus.RetrieveDeviceInfo,new KeyValuePair<int, string>( 30,Resources.RMC_Action_SRO_Processing) },
                {  UIJobStatus.PMOProcessing,new KeyValuePair<int, string>( 40,Resources.RMC_Action_SRO_Processing) },
                {  UIJobStatus.Succeed,new KeyValuePair<int, string>( 50,Resources.RMC_Action_SRO_Processing) },   
            };
            //step 2: clone device
            var cloneDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>()
            {
                { UIJobStatus.ConnectToRadio,new KeyValuePair<int, string>( 60,Resources.RMC_Action_SRO_Processing ) },
                { UIJobStatus.PMOProcessing,new KeyValuePair<int, string>( 70,Resources.RMC_Action_SRO_Processing ) },
                { UIJobStatus.Executing,new KeyValuePair<int, string>( 80,Resources.RMC_Action_SRO_Processing ) },
                { UIJobStatus.DevicePrepared,new KeyValuePair<int, string>( 90,Resources.RMC_Action_SRO_Writing) },
                { UIJobStatus.Succeed,new KeyValuePair<int, string>( 100,Resources.RMC_Action_SRO_Writing) },   
            };
            // Keyed by the summary's JobType; any other job type makes the handler's lookup throw,
            // which its catch turns into an OtherError.
            statusToRateDict.Add(JobType.SingleRadioConfigurationJob, writeDict);
            statusToRateDict.Add(JobType.SingleRadioCloneJob, cloneDict);

            cloneDeviceProgressContext = new SROProgressContext() { };

            if (CloneJobProcess(selectRadioContext))
            {
                Interaction.ShowNotificationDialog(Resources.RMC_SRO_Completed_Operation, Resources.RMC_Title_Clone);
            }

            return true;
        }

        /// <summary>
        /// This Function is a **Synchronous Method**
        /// </summary>
        /// <returns>true if the clone succeeded</returns>
        public bool CloneJobProcess(SROSelectRadioContext selectRadioContext)
        {
            // Reset so that a success from an earlier run does not carry over.
            isCloneSucceed = false;

            cloneDeviceProgressContext.Title = Resources.RMC_Title_SRO_CloneStatus;
            cloneDeviceProgressContext.IsSupportCancel = false;
            cloneDeviceProgressContext.Rate = 0;
            
            ScheduleJobContext scheduleJobContext = new ScheduleJobContext
            {
                TypeReadGenerateConfigurationOrTemplate = false,
                TypeReadGenerateConfigurationOrTemplateApplyToRadio = false
            };

            // A false value from the schedule context forces the end of the run, which through
            // RateValueChanaged also unregisters the job handler.
            scheduleJobContext.boolValueChanaged += (value) =>
            {
                if (!value)
                {
                    cloneDeviceProgressContext.Rate = 100;
                }
            };
            // Whichever path reaches 100 (success, error or null radio), this stops further job
            // events from reaching the handler.
            cloneDeviceProgressContext.RateValueChanaged += ((value) =>
            {
                if (value == 100)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent(LocalService_SRO_CloneJobChanged);
                } 

            });

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += ((sender, e) =>
            {
                // Registered before ReadDevice is called; summaries that arrive before uiRadio is
                // assigned fail the handler's null check and are ignored.
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(LocalService_SRO_CloneJobChanged);

                // Only the handler for this run may start the clone step.
                ReadJobCompleted = null;

                // Runs on the job-event thread, inside the handler's try. If the radio is no
                // longer available, the thrown DeviceHasChangedError is caught there, sets rate
                // 100 and is reported as OtherError.
                ReadJobCompleted += () =>
                {
                    cloneDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Cloning;
                    cloneDeviceProgressContext.Rate = statusToRateDict[JobType.SingleRadioCloneJob][UIJobStatus.ConnectToRadio].Key;

                    if (CheckRadioIfAvailable(selectRadioContext.SelectedDevices[0]))
                    {
                        SroUtility.Instance.CloneDevice(selectRadioContext, out uiRadio);
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.DeviceHasChangedError);
                    }
                    //If uiRadio is null, UI does not receive job summary of ExecuteConfiguration Job
                    if (uiRadio == null)
                    {
                        cloneDeviceProgressContext.Rate = 100;
                    }
                };


                cloneDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;
                // Blocks this worker thread until ReadDevice returns; the progress that follows
                // comes through job events.
                uiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, scheduleJobContext);
                //If uiRadio is null, UI does not receive job summary of GenerateAndSaveConfiguration Job
                if (uiRadio == null)
                {
                    cloneDeviceProgressContext.Rate = 100;
                }

            });
            // e.Error covers only exceptions thrown in DoWork, such as from ReadDevice, not those
            // raised later in the event handler.
            bw.RunWorkerCompleted += ((sender, e) =>
            {
                if (e.Error != null)
                {
                    cloneDeviceProgressContext.Rate = 100;

                    var exception = new LegacyCommonException(CommonErrorCode.OtherError);
                    SroUtility.Instance.HandleSingleRadioOperationException(exception);
                }
                bw.Dispose();
            });
            bw.RunWorkerAsync();

            // Shown after the worker starts; CloneJobProcess returns isCloneSucceed once this call
            // returns.
            InteractionHelper.InteractionFactory.GetInstance().ShowSROProgressDialog(cloneDeviceProgressContext);
            return isCloneSucceed;
        }



        #region Handle Job Changed

        /// <summary>
        /// Drives progress from server job summaries, ignoring those for other radios or received
        /// before a radio is known.
        /// </summary>
        private void LocalService_SRO_CloneJobChanged(JobSummaryViewEntity jobSummary)
        {
            if (cloneDeviceProgressContext == null || uiRadio == null)
            {
                return;
            }

            // Filters by the serial number of the current uiRadio, which can be the read result or
            // the clone result.
            if (!SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, uiRadio.SerialNumber))
            {
                return;
            }

            // Check and Handle Failed Job Summary
            SroUtility.Instance.HandleSingleRadioOperationException(jobSummary, cloneDeviceProgressContext, this.LocalService_SRO_CloneJobChanged);
            // Summaries that carry an error code have already been passed to the helper above and
            // are not processed further here.
            if (jobSummary.ErrorCode != null)
            {
                return;
            }

            if (jobSummary is ReadWriteJobViewSummary)
            {
                try
                {
                    var summary = ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob;

                    var currentStatus = summary.UIJobStatus;
                    // Example: a read job Succeed maps to 50, not 100, so ReadJobCompleted starts
                    // the clone; a clone job Succeed maps to 100 and sets isCloneSucceed.
                    var statusRateDict = statusToRateDict[summary.JobType.Value];
                    if (statusRateDict.ContainsKey(currentStatus.Value))
                    {
                        //check if write job job completed,if complete, then start clone the job
                        if (currentStatus == UIJobStatus.Succeed)
                        {
                            if (statusRateDict[currentStatus.Value].Key == 100)
                            {
                                isCloneSucceed = true;
                            }
                            else if (ReadJobCompleted != null)
                            {
                                ReadJobCompleted();
                            }
                        }
                        // The rate only moves forward; a clone PMOProcessing (70) that arrives
                        // after Executing (80) leaves the rate at 80.
                        if (cloneDeviceProgressContext.Rate < statusRateDict[currentStatus.Value].Key)
                        {
                            cloneDeviceProgressContext.Rate = statusRateDict[currentStatus.Value].Key;
                            cloneDeviceProgressContext.ProgressDescription = statusRateDict[currentStatus.Value].Value;
                        }
                    }
                    else
                    {
                        // A status missing from that job's table, such as ConnectToRadio for the
                        // read job, ends the run as an OtherError.
                        cloneDeviceProgressContext.Rate = 100;

                        var exception = new LegacyCommonException(CommonErrorCode.OtherError);
                        SroUtility.Instance.HandleSingleRadioOperationException(exception);
                    }
                }
                catch
                {
                    // Catches conversion, lookup or clone-start failures, including those thrown
                    // from the ReadJobCompleted handler, and ends the run with rate 100.
                    cloneDeviceProgressContext.Rate = 100;

                    var exception = new LegacyCommonException(CommonErrorCode.OtherError);
                    SroUtility.Instance.HandleSingleRadioOperationException(exception);
                }

            }

        }

        #endregion
    }
}
