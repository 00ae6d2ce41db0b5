/*
 * Reads one radio through the SRO flow, shows a progress dialog while the read job runs, and opens
 * the configuration editor for the radio when the read succeeds. ReadJobProcess starts the read on
 * a BackgroundWorker, which registers LocalService_SRO_ReadJobChanged for server job events. That
 * handler maps each job status to a progress rate through statusToRateDict, and a rate of 100
 * unregisters it. retRadio is set only when an event reports Success, and ReadJobProcess returns
 * it after ShowSROProgressDialog returns. A failure at any step forces the rate to 100 and goes to
 * HandleSingleRadioOperationException.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using System.ComponentModel;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class SroReadRadioCommand : SroCommandBase
    {
        private SROProgressContext readDeviceProgressContext;
        /// <summary>
        /// Maps each expected job status to a progress rate and description; the rates rise 20, 40,
        /// 60, 80, 100 in status order.
        /// </summary>
        private Dictionary<UIJobStatus, KeyValuePair<int, string>> statusToRateDict;
        /// <summary>
        /// uiRadio is the radio returned by the read request and is used to match job events by
        /// serial number; retRadio holds it once the job has succeeded.
        /// </summary>
        private RadioBase uiRadio;
        private RadioBase retRadio;
        protected override object ExecuteCmd(params object[] paras)
        {
            SROSelectRadioContext context = paras[0] as SROSelectRadioContext;
            statusToRateDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
            {
                {UIJobStatus.Sent , new KeyValuePair<int, string>(20, Resources.RMC_Action_SRO_Reading)},
                {UIJobStatus.InProgress , new KeyValuePair<int, string>(40, Resources.RMC_Action_SRO_Reading)},
                {UIJobStatus.PostProcessing , new KeyValuePair<int, string>(60, Resources.RMC_Action_SRO_Processing)},
                {UIJobStatus.ReceiveComplete , new KeyValuePair<int, string>(80, Resources.RMC_Action_SRO_Processing)},
                {UIJobStatus.Success , new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_Processing)}
            };
            readDeviceProgressContext = new SROProgressContext();
            // This local hides the uiRadio field; it holds the result of ReadJobProcess, which is
            // null unless a Success event was seen.
            RadioBase uiRadio = ReadJobProcess(context);
            if (null != uiRadio)
            {
                // Navigation runs on the UI dispatcher, and the editor is shown only if switching
                // to the Configuration view succeeds.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (Interaction.Go("Configuration"))
                    {
                        Interaction.ShowConfigurationEditor(uiRadio);
                    }
                }));
            }
            return true;
        }

        public RadioBase ReadJobProcess(SROSelectRadioContext selectRadioContext)
        {
            // Both fields are cleared so that a radio from an earlier run cannot be returned by
            // this one.
            uiRadio = null;
            retRadio = null;

            #region generate progress context
            readDeviceProgressContext.Title = Resources.RMC_Title_SRO_ReadStatus;
            readDeviceProgressContext.IsSupportCancel = false;
            readDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Adding;
            readDeviceProgressContext.Rate = 0;
            #endregion

            ScheduleJobContext jobContext = new ScheduleJobContext();
            jobContext.TypeReadGenerateConfigurationOrTemplate = true;
            jobContext.TypeReadGenerateConfigurationOrTemplateApplyToRadio = true;

            // When the job context's flag turns false, the rate is forced to 100, which also
            // unregisters the job event handler through the handler below.
            jobContext.boolValueChanaged += (value) =>
            {
                if (!value)
                {
                    readDeviceProgressContext.Rate = 100;
                }
            };

            // Unregistering at 100 stops further job events from reaching this run, whichever path
            // set the final rate.
            readDeviceProgressContext.RateValueChanaged += (value) =>
            {
                if (value == 100)
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent(LocalService_SRO_ReadJobChanged);
                }
            };

            var bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {

                // Registration happens on the worker thread; if ReadDevice then returns null, the
                // progress ends at 100 and retRadio stays null.
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(LocalService_SRO_ReadJobChanged);
                readDeviceProgressContext.Rate = 5;
                uiRadio = SroUtility.Instance.ReadDevice(selectRadioContext, jobContext);
                if (null == uiRadio)
                {
                    readDeviceProgressContext.Rate = 100;
                    return;
                }
                readDeviceProgressContext.Rate = 10;
                readDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // An exception thrown in DoWork arrives here as e.Error and is reported as
                // SroReadWriteFailed rather than as itself.
                if (e.Error != null)
                {
                    readDeviceProgressContext.Rate = 100;
                    LegacyCommonException ex = new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.SroReadWriteFailed);
                    SroUtility.Instance.HandleSingleRadioOperationException(ex);
                }
                bw.Dispose();
            };
            bw.RunWorkerAsync();

            // retRadio is read after this call returns, so it is non-null only if a Success event
            // was handled by then.
            InteractionFactory.GetInstance().ShowSROProgressDialog(readDeviceProgressContext);
            return retRadio;
        }

        private void LocalService_SRO_ReadJobChanged(JobSummaryViewEntity jobSummary)
        {
            // Events that arrive before ReadDevice has returned a radio are ignored, because there
            // is no serial number to match yet.
            if (null == readDeviceProgressContext || null == uiRadio)
            {
                return;
            }

            //Check this job if is the Read job belongs to this operation
            if (!SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, uiRadio.SerialNumber))
            {
                return;
            }

            // This call runs for every matching event before the error code is checked, and it is
            // given the progress context and this handler.
            SroUtility.Instance.HandleSingleRadioOperationException(jobSummary, readDeviceProgressContext, LocalService_SRO_ReadJobChanged);

            //If error code does not meet our expectation, we will handle in the handle exception
            if (jobSummary.ErrorCode.HasValue)
            {
                return;
            }

            if (jobSummary is ReadWriteJobViewSummary)
            {
                try
                {
                    // If the cast yields null or UIJobStatus has no value, the exception is caught
                    // below and treated as a read failure.
                    var uiJobStatus = (ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob).UIJobStatus;
                    if (statusToRateDict.ContainsKey(uiJobStatus.Value))
                    {
                        if (uiJobStatus.Value == UIJobStatus.Success)
                        {
                            retRadio = uiRadio;
                        }
                        // The rate only moves up: for example, an InProgress event (40) arriving
                        // after PostProcessing (60) changes neither the rate nor the description.
                        if (readDeviceProgressContext.Rate < statusToRateDict[uiJobStatus.Value].Key)
                        {
                            readDeviceProgressContext.Rate = statusToRateDict[uiJobStatus.Value].Key;
                            readDeviceProgressContext.ProgressDescription = statusToRateDict[uiJobStatus.Value].Value;
                        }
                    }
                    else
                    {
                        // A status that is not in the map ends the progress and reports
                        // SroReadWriteFailed.
                        readDeviceProgressContext.Rate = 100;
                        LegacyCommonException ex = new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.SroReadWriteFailed);
                        SroUtility.Instance.HandleSingleRadioOperationException(ex);
                    }
                }
                catch
                {
                    readDeviceProgressContext.Rate = 100;
                    LegacyCommonException ex = new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.SroReadWriteFailed);
                    SroUtility.Instance.HandleSingleRadioOperationException(ex);
                }
            }
        }
    }
}
