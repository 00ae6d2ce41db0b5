/*
 * Prepares a restore job from one historical job for a single radio and opens the schedule-job
 * dialog. CanExecute gates on the license level and on exactly one selected history entry, and
 * caches the radio as Device. ExecuteCmd rebuilds Device, checks modify access, validates the
 * restore and, when the radio has unsaved UI changes, asks for confirmation. SheduleRestoreJob
 * then builds a ScheduleRestoreJobContext, fills it through the overridable InitializeContext and
 * shows the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class RestorePrepareScheduleJobCommand : CommandBase
    {
        /// <summary>
        /// Set by CanExecute on its first successful check and again on every ExecuteCmd;
        /// InitializeContext reads it, so it must be set before a context is built.
        /// </summary>
        protected RadioBase Device { get; private set; }

        public override bool CanExecute(params object[] paras)
        {
            // With a Basic or Plus PAC identifier, the command is disabled whenever RadioCentral
            // is on.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Basic ||
                RuntimeInfo.PACIdentifier == PACIdentifier.Plus)
            {
                if (RuntimeInfo.RadioCentral) return false;
            }

            var historyList = paras[1] as IList<HistoricalJob>;
            // Enabled only when exactly one historical job is selected; paras[0] must be a
            // RadioDetails.
            if (historyList.Count == 1)
            {
                if (Device == null)
                {
                    Device = ((RadioDetails)(paras[0])).Radio.ToUiModel(true);
                }
                return true;
            }
            return false;
        }
        public virtual void InitializeContext(ScheduleRestoreJobContext context)
        {
            context.ConnectionMethod = TransportPreference.Wired;
            var defaultZone = TimeZoneInfo.Local;
            var zones = new List<TimeZoneInfo>();
            // Lists every system time zone except the entry that is the same object as
            // TimeZoneInfo.Local, while Local itself is preselected.
            foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
            {
                if (zone != defaultZone)
                {
                    zones.Add(zone);
                }
            }
            context.TimeZoneInfos = zones.AsReadOnly();
            context.SelectedTimeZoneInfo = TimeZoneInfo.Local;
            // The restore targets only the single cached radio.
            context.Radios = new ObservableCollection<RadioBase> { Device };
            context.IsTypeReadEditable = false;
            context.Type = ScheduledJobType.Restore;
            context.IsTypeWriteEditable = true;
            context.IsTypeReadGenerateConfigurationOrTemplateEditable = true;
            context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
            context.TypeReadGenerateConfigurationOrTemplate = false;
            context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                var historyList = paras[1] as IList<HistoricalJob>;
                var context = paras[0] as RadioDetails;
                Device = ((RadioDetails)(paras[0])).Radio.ToUiModel(true);
                LocalService.CheckAccessForRadioResource(Device.SerialNumber, "modify");
                string msg;
                if (ServiceContainer.Instance.RadioDetailService.ValidateRestore_PreSchedule(historyList, Device, context, out msg))
                {
                    var restoreHistoryJob = historyList[0];
                    // A positive RadioUIChangeIndicator means the radio has UI changes, so the
                    // user must confirm before the restore is scheduled; declining does nothing
                    // and still returns true.
                    if (context.RadioUIChangeIndicator > 0)
                    {
                        if (Interaction.ShowConfirmationDialog(Resources.RMC_Restore_Warning, Resources.MessageBox_Title_Confirm))
                        {
                            SheduleRestoreJob(restoreHistoryJob);
                        }
                    }
                    else
                    {
                        SheduleRestoreJob(restoreHistoryJob);
                    }
                }
                else
                {
                    Interaction.ShowNotificationDialog(msg, Resources.Validator_MessageBox_Caption);
                    // Validation failure shows the service's message and returns false.
                    return false;
                }
            }
            catch (CommonException ex)
            {
                // Only CommonException is caught, logged and reported by its ErrorId; other
                // exceptions propagate to the caller.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex);
                Interaction.ShowNotificationDialog(Resources.RMC_RestoreDevice_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId), Resources.Validator_MessageBox_Caption);
            }
            return true;
        }

        protected virtual void SheduleRestoreJob(HistoricalJob historyJob)
        {
            var context = new ScheduleRestoreJobContext
            {
                RestoreJob = historyJob.RawData
            };
            InitializeContext(context);
            Interaction.ShowScheduleJobDialog(context);
        }
    }
}
