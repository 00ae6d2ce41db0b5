/*
 * Starts a read of a radio's IDs on a background worker and follows its progress through server
 * job events. ExecuteCmd resets the write-radio context and builds a table that maps job status to
 * progress. It then attaches handlers to the schedule context, the progress context and the write
 * context, and runs the worker, which registers for job events and calls SroUtility.ReadDevice.
 * LocalService_SRO_ReadRadioIDsJobChanged turns each matching job event into a progress rate and a
 * description, and a rate of 100 marks the end of the run. The worker and the event handler share
 * uiRadio and selectRadioContext, and the handler needs both to be set.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class SroReadRadioIDsCommand : SroCommandBase
    {
        /// <summary>
        /// Set on the worker thread from ReadDevice's result; the job event handler drops every
        /// event while this is null, because it needs the serial number to match events to this
        /// radio.
        /// </summary>
        private RadioBase uiRadio;

        /// <summary>
        /// Each status the run expects, mapped to a progress rate (20 to 100) and its text; a
        /// ReadWriteJob status missing from this table is treated as a failed read.
        /// </summary>
        Dictionary<UIJobStatus, KeyValuePair<int, string>>
    statusToRateDict;

        private SROSelectRadioContext selectRadioContext = null;

        /// <summary>
        /// paras[0] must be an SROSelectRadioContext, or the next line throws on null. The method
        /// returns before the worker finishes, so the value returned is whatever uiRadio held
        /// beforehand.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            selectRadioContext = paras[0] as SROSelectRadioContext;
            selectRadioContext.WriteRadioContext.IsReadIDsRunning = true;
            // Gives the run a new progress object, so the rate handler attached below hangs off
            // this run's context and not an earlier one.
            selectRadioContext.WriteRadioContext.ProgressContext = new SROProgressContext();
            selectRadioContext.WriteRadioContext.JobErrorSummary = null;
            statusToRateDict =
                    new Dictionary<UIJobStatus, KeyValuePair<int, string>>() 
                    {
                    {UIJobStatus.JOB_RADIO_DATA_READ, new KeyValuePair<int, string>(20,  Resources.RMC_Action_SRO_Reading)}, 
                    {UIJobStatus.JOB_COMPUTING, new KeyValuePair<int, string>(40,  Resources.RMC_Action_SRO_Reading)}, 
                    {UIJobStatus.JOB_RADIO_DATA_SPLIT, new KeyValuePair<int, string>(60,  Resources.RMC_Action_SRO_Processing)},
                    {UIJobStatus.JOB_SUCCESS, new KeyValuePair<int, string>(80,  Resources.RMC_Action_SRO_Processing)},
                    {UIJobStatus.JOB_FINISHED, new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_ReadIDs_Compeleted)},
                    };
            ScheduleJobContext scheduleJobContext = new ScheduleJobContext()
            {
                TypeReadGenerateConfigurationOrTemplate = false,

                TypeReadGenerateConfigurationOrTemplateApplyToRadio = false
            };

            // When the schedule context reports false, the rate goes to 100 and then back to 0.
            // The 100 is the value the rate handler below waits for before it unregisters and
            // clears IsReadIDsRunning.
            scheduleJobContext.boolValueChanaged += new ScheduleJobContext.BoolValueEventHandler((value) =>
            {
                if (value == false)
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 0;
                }
            });


            // Rate 100 is the end signal used by the error paths and by JOB_FINISHED;
            // unregistering stops later job events from changing this run's progress.
            selectRadioContext.WriteRadioContext.ProgressContext.RateValueChanaged += new ProgressContext.RateValueEventHandler((value) =>
            {
                if (value == 100)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent
                            (LocalService_SRO_ReadRadioIDsJobChanged);
                    selectRadioContext.WriteRadioContext.IsReadIDsRunning = false;
                }
            });
            // A true value from the write context ends the run the same way a rate of 100 does.
            selectRadioContext.WriteRadioContext.boolValueChanged += (value) =>
            {
                if (value)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent
                            (LocalService_SRO_ReadRadioIDsJobChanged);
                    selectRadioContext.WriteRadioContext.IsReadIDsRunning = false;
                }
            };
            // Registration happens on the worker just before ReadDevice, but uiRadio is only
            // assigned after ReadDevice returns, so events that arrive while it runs fail the null
            // check and are dropped.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(LocalService_SRO_ReadRadioIDsJobChanged);
                uiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, scheduleJobContext);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // An exception from registering or from ReadDevice shows up here; setting the rate
                // to 100 lets the rate handler unregister and end the run.
                if (e.Error != null)
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources
                            .RMC_SRO_Error_FailedToReadRadioIDs;
                }
                bw.Dispose();
            });
            bw.RunWorkerAsync();
            return uiRadio;
        }
        private void LocalService_SRO_ReadRadioIDsJobChanged(Server.EntityModel.JobSummaryViewEntity jobSummary)
        {
            // Skips the event if there is no progress context, if no radio has been read yet, or
            // if SroUtility decides the job is not for this radio's serial number.
            if (selectRadioContext.WriteRadioContext.ProgressContext == null ||
                    uiRadio == null
                    || !SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, uiRadio.SerialNumber))
            {
                return;
            }
            // A job that carries any error code ends progress and is exposed as JobErrorSummary
            // for display.
            if (jobSummary.ErrorCode != null)
            {
                selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                JobBase jobBase = ModelConverter.ToUiModel(jobSummary);
                selectRadioContext.WriteRadioContext.JobErrorSummary =
                        jobBase;
                return;
            }
            // Summaries of other job types fall through and are ignored.
            if (jobSummary is Server.EntityModel.ReadWriteJobViewSummary)
            {
                try
                {
                    // If the converted model is not a ReadWriteDeviceJob, or its status is null,
                    // the exception is caught below and reported as a failed read.
                    UIJobStatus? status =
                            (ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob).UIJobStatus;
                    if (statusToRateDict.ContainsKey(status.Value))
                    {
                        if (status == UIJobStatus.JOB_FINISHED)
                        {
                            // At JOB_FINISHED the radio must be found by its serial number and its
                            // info loaded before the final rate is set; each failure ends the run
                            // with its own message.
                            var radio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(uiRadio.SerialNumber, false);
                            if (radio == null)
                            {
                                selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                                selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_RadioNotExist;
                                return;
                            }
                            try
                            {
                                ShowSroWriteRadioDialogCommand.GetRadioInfo(
                                    selectRadioContext.WriteRadioContext,
                                    uiRadio.SerialNumber,
                                    false);
                            }
                            catch (CommonException ce)
                            {
                                selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                                selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ce.ErrorId);
                                return;
                            }
                            catch
                            {
                                selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                                selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources.RMC_Radio_InCompatible_With_Configuration;
                                return;
                            }
                        }

                        // The rate only moves forward. For example, after JOB_RADIO_DATA_SPLIT
                        // sets 60, a late JOB_COMPUTING (40) is ignored, while JOB_FINISHED sets
                        // 100 and ends the run.
                        if (selectRadioContext.WriteRadioContext.ProgressContext.Rate < statusToRateDict[status.Value].Key)
                        {
                            selectRadioContext.WriteRadioContext.ProgressContext.Rate = statusToRateDict[status.Value].Key;
                            selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = statusToRateDict[status.Value].Value;
                        }
                    }
                    else
                    {
                        // A status outside the table counts as a failed read.
                        selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                        selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources
                                .RMC_SRO_Error_FailedToReadRadioIDs;
                    }
                }
                catch
                {
                    selectRadioContext.WriteRadioContext.ProgressContext.Rate = 100;
                    selectRadioContext.WriteRadioContext.ProgressContext.ProgressDescription = Resources
                            .RMC_SRO_Error_FailedToReadRadioIDs;
                }
            }
        }
    }
}
