/*
 * Supplies the argument guard and the availability check shared by single-radio commands, plus a
 * command that licenses one connected radio through three chained server jobs. The license command
 * reads the device, registers the license once the read job completes, then schedules a write once
 * the license job completes. LocalService_SRO_LicenseJobChanged triggers each step through the
 * ReadJobCompleted and LicenseJobCompleted events. Job events are mapped through statusToRateDict
 * to a progress rate and text shown in a progress dialog, and a rate of 100 ends event handling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SroCommandBase : CommandBase
    {
        #region Public Functions

        public override bool CanExecute(params object[] paras)
        {
            // Accepts exactly one argument that is a select-radio or license context; anything
            // else falls into this branch, where a write-radio context is still accepted.
            if ( paras == null || paras.Length != 1 ||
                paras[0] == null || !(paras[0] is SROSelectRadioContext) && !(paras[0] is RegisterRadioLicenseContext) )
            {
                if ( paras[0] is SROWriteRadioContext )
                {
                    return true;
                }
                return false;
            }

            SROSelectRadioContext sroRadioContext;
            // A license context is checked on its Devices list and a select context on
            // SelectedDevices; either must hold exactly one radio, because the license flow uses
            // only the first device.
            if ( paras[0] is RegisterRadioLicenseContext licenseRadioContext )
            {
                sroRadioContext = licenseRadioContext.SROSeletedRadioContext;
                // Check license selected radio
                if ( sroRadioContext.Devices == null || sroRadioContext.Devices.Count != 1 )
                {
                    return false;
                }
            }
            else
            {
                sroRadioContext = paras[0] as SROSelectRadioContext;
                // Check selected radio
                if ( sroRadioContext.SelectedDevices == null || sroRadioContext.SelectedDevices.Count != 1 )
                {
                    return false;
                }
            }
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The base command does nothing and reports success; derived commands supply the real
            // work.
            return true;
        }

        public bool CheckRadioIfAvailable(SRODeviceItem device)
        {
            string serialNumber = device.SerialNumber;
            // The search duration passed to the service is 60, doubled to 120 when the device
            // connects over Bluetooth.
            uint duration = 60;
            if (device.ConnectionMode == SROConnectionMode.Bluetooth)
            {
                duration = 120;
            }
            // The returned list is searched for the exact serial number, and only a match counts
            // as available.
            SRODeviceItem result = ServiceContainer.Instance.SingleRadioOperationService.ListConnectedDevicesForSROWithSNo(serialNumber, duration).Find(t => t.SerialNumber == serialNumber);
            if ( result != null )
            {
                // The connection mode reported by the service overwrites the caller's item, so the
                // caller continues with the mode on which the radio was actually found.
                device.ConnectionMode = result.ConnectionMode;
            }
            return result != null;
        }

        #endregion
    }

    internal class SroLicenseRadioCommand : SroCommandBase
    {
        #region Private Variables

        /// <summary>
        /// Progress state bound to the dialog; during job events its Rate only moves up, and 100
        /// marks the end of the operation.
        /// </summary>
        private SROProgressContext LicenseDeviceProgressContext;
        /// <summary>
        /// Per job type, maps a job status to the progress rate and text to show; the read, license
        /// and write jobs use the bands 10-50, 55-65 and 70-100.
        /// </summary>
        private Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>> statusToRateDict;
        private bool isLicenseSucceed = false;
        public delegate void ReadCompletedEvent();
        /// <summary>
        /// Raised when the read job completes; the handler added in LicenseJobProcess then
        /// registers the license.
        /// </summary>
        public event ReadCompletedEvent ReadJobCompleted;

        public delegate void LicenseCompletedEvent();
        /// <summary>
        /// Raised when the license job completes; the handler added in LicenseJobProcess then
        /// schedules the write job.
        /// </summary>
        public event LicenseCompletedEvent LicenseJobCompleted;
        /// <summary>
        /// Radio read from the device; its serial number filters incoming job events, and while it
        /// is null every event is ignored.
        /// </summary>
        private RadioBase uiRadio;

        #endregion

        #region Private Functions

        protected override object ExecuteCmd(params object[] paras)
        {
            RegisterRadioLicenseContext context = paras[0] as RegisterRadioLicenseContext;
            // The tables are rebuilt on each run and must exist before LicenseJobProcess, since
            // the job event handler and both phase handlers index into them.
            statusToRateDict = new Dictionary<JobType, Dictionary<UIJobStatus, KeyValuePair<int, string>>>();
            LicenseDeviceProgressContext = new SROProgressContext();
            Dictionary<UIJobStatus, KeyValuePair<int, string>> readDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
                {
                    { UIJobStatus.Ready, new KeyValuePair<int, string>(10, Resources.RMC_Action_SRO_Reading) },
                    { UIJobStatus.Scheduled, new KeyValuePair<int, string>(20, Resources.RMC_Action_SRO_Reading) },
                    { UIJobStatus.Validated, new KeyValuePair<int, string>(30, Resources.RMC_Action_SRO_Processing) },
                    { UIJobStatus.InProgress, new KeyValuePair<int, string>(40, Resources.RMC_Action_SRO_Processing) },
                    { UIJobStatus.Completed, new KeyValuePair<int, string>(50, Resources.RMC_Action_SRO_Processing) }
                };
            Dictionary<UIJobStatus, KeyValuePair<int, string>> licenseDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
                {
                    { UIJobStatus.ValidationFailed, new KeyValuePair<int, string>(55, Resources.RMC_Action_SRO_RegisterLicense) },
                    { UIJobStatus.Completed, new KeyValuePair<int, string>(65, Resources.RMC_Action_SRO_RegisterLicenseCompleted) }
                };
            Dictionary<UIJobStatus, KeyValuePair<int, string>> writeDict = new Dictionary<UIJobStatus, KeyValuePair<int, string>>
                {
                    { UIJobStatus.DeviceUnavailable, new KeyValuePair<int, string>(70, Resources.RMC_Action_SRO_ActiveLicense) },
                    { UIJobStatus.InProgress, new KeyValuePair<int, string>(75, Resources.RMC_Action_SRO_ActiveLicense) },
                    { UIJobStatus.Ready, new KeyValuePair<int, string>(80, Resources.RMC_Action_SRO_ActiveLicense) },
                    { UIJobStatus.Preparing, new KeyValuePair<int, string>(90, Resources.RMC_Action_SRO_Writing) },
                    { UIJobStatus.Completed, new KeyValuePair<int, string>(100, Resources.RMC_Action_SRO_Writing) }
                };
            // Statuses not listed for a job type are treated as failures by the job event handler;
            // a license job reporting InProgress, for example, ends the operation.
            statusToRateDict.Add(JobType.ReadGenerateConfigurationOrTemplate, readDict);
            statusToRateDict.Add(JobType.ReadGenerateLicenseOrLicenseKeyOnly, licenseDict);
            statusToRateDict.Add(JobType.ReadGenerateConfigurationOrTemplateApplyToRadio, writeDict);
            LicenseJobProcess(context);
            // The command returns true once the background work has started; the outcome arrives
            // later through job events.
            return isLicenseSucceed = true;
        }

        public void LicenseJobProcess(RegisterRadioLicenseContext registerContext)
        {
            isLicenseSucceed = false;
            // CanExecute guarantees exactly one device, so the first entry is the radio being
            // licensed.
            string selectedRadioSerialNumber = registerContext.SROSeletedRadioContext.Devices[0].SerialNumber;
            LicenseDeviceProgressContext.Title = Resources.RMC_Title_SRO_LicenseStatus;
            LicenseDeviceProgressContext.IsSupportCancel = false;
            LicenseDeviceProgressContext.Rate = 0;
            ScheduleJobContext registerConfigContext = new ScheduleJobContext
            {
                TypeReadGenerateConfigurationOrTemplate = true,
                TypeReadGenerateConfigurationOrTemplateApplyToRadio = true
            };
            // A false value from the read job's context sets the rate to 100, the value at which
            // the handler below unregisters job events.
            registerConfigContext.boolValueChanaged += (bool value) =>
            {
                if ( !value )
                {
                    LicenseDeviceProgressContext.Rate = 100;
                }
            };
            // Once the rate reaches 100, no further job events are processed, whether the flow
            // finished or failed.
            LicenseDeviceProgressContext.RateValueChanaged += (double value) =>
            {
                if ( value == 100 )
                {
                    LocalServiceProxy.GetInstance().LocalService.UnRegisterSROJobEvent(LocalService_SRO_LicenseJobChanged);
                }
            };
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += delegate (object sender, DoWorkEventArgs e)
            {
                // Update UI
                LocalServiceProxy.GetInstance().LocalService.RegisterSROJobEvent(LocalService_SRO_LicenseJobChanged);
                // Read completion moves progress to 55 with the license text and then registers
                // the license; a true result from RegisterRadio sets the rate to 100.
                ReadJobCompleted += delegate
                {
                    registerContext.boolValueChanaged += (bool value) =>
                    {
                        if ( !value )
                        {
                            LicenseDeviceProgressContext.Rate = 100;
                        }
                    };
                    LicenseDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.ReadGenerateLicenseOrLicenseKeyOnly][UIJobStatus.ValidationFailed].Value;
                    LicenseDeviceProgressContext.Rate = statusToRateDict[JobType.ReadGenerateLicenseOrLicenseKeyOnly][UIJobStatus.ValidationFailed].Key;
                    if ( SroUtility.Instance.RegisterRadio(registerContext) )
                    {
                        LicenseDeviceProgressContext.Rate = 100;
                    }
                };
                // License completion moves progress to 70 and reloads the registered radio from
                // the server by serial number. It then schedules a write job for that single
                // radio, without switchover, over wired or OTA transport.
                LicenseJobCompleted += delegate
                {
                    LicenseDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.ReadGenerateConfigurationOrTemplateApplyToRadio][UIJobStatus.DeviceUnavailable].Value;
                    LicenseDeviceProgressContext.Rate = statusToRateDict[JobType.ReadGenerateConfigurationOrTemplateApplyToRadio][UIJobStatus.DeviceUnavailable].Key;
                    Radio registeredRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(selectedRadioSerialNumber);
                    ScheduleJobContext registeredRadioContext = new ScheduleJobContext();
                    registeredRadioContext.boolValueChanaged += (bool value) =>
                    {
                        if ( !value )
                        {
                            LicenseDeviceProgressContext.Rate = 100;
                        }
                    };
                    registeredRadioContext.IsSingleRadioOperation = true;
                    registeredRadioContext.Radios = new ObservableCollection<RadioBase> { ModelConverter.ToUiModel(registeredRadio) };
                    registeredRadioContext.Type = ScheduledJobType.Write;
                    registeredRadioContext.TypeWriteNoSwitchover = true;
                    registeredRadioContext.ConnectionMethod = TransportPreference.WiredOrOTA;
                    CommandHandlerFactory.GetCommandHandlerInstance().ScheduleJobCommand.Execute(new object[] { registeredRadioContext });
                };
                LicenseDeviceProgressContext.ProgressDescription = Resources.RMC_Action_SRO_Reading;
                SROSelectRadioContext sroContext = registerContext.SROSeletedRadioContext;
                // The single device is copied into SelectedDevices before ReadDevice is called
                // with the select context.
                sroContext.SelectedDevices.Add(sroContext.Devices[0]);
                // uiRadio is set only when ReadDevice returns, so the handler drops job events
                // that arrive earlier; a null result ends the operation at 100.
                uiRadio = SroUtility.Instance.ReadDevice(sroContext, registerConfigContext);
                if ( uiRadio == null )
                {
                    LicenseDeviceProgressContext.Rate = 100;
                }
            };
            bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                // An exception thrown in DoWork ends progress and is reported as a license
                // failure; the worker is disposed in either case.
                if ( e.Error != null )
                {
                    LicenseDeviceProgressContext.Rate = 100;
                    LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.LicenseRadioFailed);
                    SroUtility.Instance.HandleSingleRadioOperationException(ex);
                }
                bw.Dispose();
            };
            bw.RunWorkerAsync();
            // The progress dialog is shown after the worker starts and reflects the shared
            // progress context.
            InteractionFactory.GetInstance().ShowSROProgressDialog(LicenseDeviceProgressContext);
        }

        private void LocalService_SRO_LicenseJobChanged(JobSummaryViewEntity jobSummary)
        {
            // Events are ignored until both the progress context and the read radio exist, and
            // SroUtility decides whether an event belongs to this radio's serial number.
            if ( LicenseDeviceProgressContext == null || uiRadio == null )
            {
                return;
            }
            if ( !SroUtility.Instance.CheckSROIfNeedToHandleServerJobEvent(jobSummary, uiRadio.SerialNumber) )
            {
                return;
            }
            // Error handling goes to SroUtility, which also receives this handler; a job carrying
            // an error code stops here.
            SroUtility.Instance.HandleSingleRadioOperationException(jobSummary, LicenseDeviceProgressContext, LocalService_SRO_LicenseJobChanged);
            if ( jobSummary.ErrorCode.HasValue )
            {
                return;
            }
            try
            {
                if ( jobSummary is ReadWriteJobViewSummary )
                {
                    ReadWriteDeviceJob readJob = ModelConverter.ToUiModel(jobSummary) as ReadWriteDeviceJob;
                    UIJobStatus? status = readJob.UIJobStatus;
                    // A job type missing from the table throws, and the catch below turns that
                    // into a license failure.
                    Dictionary<UIJobStatus, KeyValuePair<int, string>> statusToRateDictItem = statusToRateDict[readJob.JobType.Value];
                    if ( statusToRateDictItem.ContainsKey(status.Value) )
                    {
                        // Write-job completion marks success and posts the completion notice to
                        // the UI dispatcher; read-job completion fires ReadJobCompleted to start
                        // the license step.
                        if ( readJob.JobType == JobType.ReadGenerateConfigurationOrTemplateApplyToRadio && status == UIJobStatus.Completed )
                        {
                            isLicenseSucceed = true;
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => { Interaction.ShowNotificationDialog(Resources.RMC_SRO_Completed_Operation, Resources.RMC_Title_SRORegisterLicense); }));
                        }
                        else if ( readJob.JobType == JobType.ReadGenerateConfigurationOrTemplate && status == UIJobStatus.Completed )
                        {
                            if ( ReadJobCompleted != null )
                            {
                                ReadJobCompleted();
                            }
                        }
                        // Progress never moves backwards. After read completion the handler has
                        // already set 55, so the read Completed entry (50) does not overwrite the
                        // license text, and a late Scheduled (20) arriving after InProgress (40)
                        // is ignored.
                        if ( LicenseDeviceProgressContext.Rate < statusToRateDictItem[status.Value].Key )
                        {
                            LicenseDeviceProgressContext.Rate = statusToRateDictItem[status.Value].Key;
                            LicenseDeviceProgressContext.ProgressDescription = statusToRateDictItem[status.Value].Value;
                        }
                    }
                    else
                    {
                        // A status the table does not list for this job type ends the operation as
                        // a failed license.
                        LicenseDeviceProgressContext.Rate = 100;
                        LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.LicenseRadioFailed);
                        SroUtility.Instance.HandleSingleRadioOperationException(ex);
                    }
                }
                else if ( jobSummary is BatchOpJobViewSummary )
                {
                    OpJob job = ModelConverter.ToUiModel(jobSummary) as OpJob;
                    // Batch jobs other than the license job are ignored.
                    if ( job.JobType == JobType.ReadGenerateLicenseOrLicenseKeyOnly )
                    {
                        UIJobStatus? status = job.UIJobStatus;
                        Dictionary<UIJobStatus, KeyValuePair<int, string>> statusToRateDictItem = statusToRateDict[job.JobType.Value];
                        if ( statusToRateDictItem.ContainsKey(status.Value) )
                        {
                            // License completion sets 65 and fires LicenseJobCompleted, which sets
                            // 70, so the following check leaves the write text in place.
                            if ( status == UIJobStatus.Completed && LicenseJobCompleted != null )
                            {
                                LicenseDeviceProgressContext.ProgressDescription = statusToRateDict[JobType.ReadGenerateLicenseOrLicenseKeyOnly][UIJobStatus.Completed].Value;
                                LicenseDeviceProgressContext.Rate = statusToRateDict[JobType.ReadGenerateLicenseOrLicenseKeyOnly][UIJobStatus.Completed].Key;
                                LicenseJobCompleted();
                            }
                            if ( LicenseDeviceProgressContext.Rate < statusToRateDictItem[status.Value].Key )
                            {
                                LicenseDeviceProgressContext.Rate = statusToRateDictItem[status.Value].Key;
                                LicenseDeviceProgressContext.ProgressDescription = statusToRateDictItem[status.Value].Value;
                            }
                        }
                        else
                        {
                            // Only ValidationFailed and Completed are listed for the license job,
                            // so any other status ends as a failure.
                            LicenseDeviceProgressContext.Rate = 100;
                            LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.LicenseRadioFailed);
                            SroUtility.Instance.HandleSingleRadioOperationException(ex);
                        }
                    }
                }
            }
            catch 
            {
                // Any exception while handling the event ends the operation as a license failure.
                LicenseDeviceProgressContext.Rate = 100;
                LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.LicenseRadioFailed);
                SroUtility.Instance.HandleSingleRadioOperationException(ex);
            }
        }
        #endregion
    }
}
