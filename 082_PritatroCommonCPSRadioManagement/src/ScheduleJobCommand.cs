/*
 * Provides base classes for commands that schedule jobs on radios. ScheduleJobCommand checks
 * server compatibility and asks the subclass for the job type. It then splits the chosen radios
 * into those that need a warning and those that do not. If any need a warning, it shows a
 * selection dialog and stops; otherwise it runs the subclass's ExecuteOperation.
 * SelectWarningRadiostoScheduleJobCommand handles that dialog's result: it puts the radios the
 * user kept back into the original context and hands them to the subclass's ExecBatchOP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Windows;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class ScheduleJobCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Null or empty paras throws, and otherwise the command is enabled while the
            // ScheduleJobContext reports no errors.
            if (paras == null || paras.Any() == false) throw new ArgumentNullException("paras");
            return !(paras[0] as ScheduleJobContext).HasError();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || paras.Any() == false) throw new ArgumentNullException("paras");
            var context = paras[0] as ScheduleJobContext;
            ServerAccessor.GetInstance().CheckCompatibility();
            // True only for a firmware-recovery job that is not a synchronization read; it is
            // passed through to GetWarningRadio for overrides to use.
            var isFirmwareRecoveryBeforeSynchronizationRead = context.IsFirmwareRecoverJob && !context.IsSynchronizationRead;
            // GetJobType must be overridden, or the base version throws.
            var jobType = GetJobType(context);
            var warningContext = GetWarningList(context.Radios.ToList(), TransportPreference.Wired, jobType, isFirmwareRecoveryBeforeSynchronizationRead);
            if (warningContext.Key != null && warningContext.Key.Any())
            {
                var warning = new SelectWarningRadiostoScheduleJobContext
                {
                    ScheduleJobContext = context,
                    NormalRadios = new ObservableCollection<RadioBase>(warningContext.Value),
                    WarningRadios = new ObservableCollection<SelectWarningRadiostoScheduleJobContext.WarningRadio>(warningContext.Key),
                    SelectWarningRadios = new ObservableCollection<SelectWarningRadiostoScheduleJobContext.WarningRadio>()
                };
                // The dialog runs on the UI dispatcher, and Wait blocks this thread until it
                // closes; IsExecuted is set to the inverse of the dialog result.
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    bool result = Interaction.ShowSelectWarningRadiostoScheduleJobDialog(warning);
                    context.IsExecuted = !result;
                })).Wait();
                // Returns without ExecuteOperation, because the selection command schedules the
                // job once the user picks radios.
                return true;
            }
            return ExecuteOperation(context);
        }

        /// <summary>
        /// Key holds the radios that drew a warning, Value the rest; each radio lands in exactly
        /// one list, in input order.
        /// </summary>
        protected KeyValuePair<List<SelectWarningRadiostoScheduleJobContext.WarningRadio>, List<RadioBase>> GetWarningList(IList<RadioBase> radios, TransportPreference transport, JobType type, bool isFirmwareRecoveryBeforeSynchronizationRead)
        {
            var warningRadios = new List<SelectWarningRadiostoScheduleJobContext.WarningRadio>();
            var normalRadios = new List<RadioBase>();
            var warningContext = new KeyValuePair<List<SelectWarningRadiostoScheduleJobContext.WarningRadio>,List<RadioBase>>(warningRadios, normalRadios);

            foreach (var dr in radios)
            {
                var warningRadio = new SelectWarningRadiostoScheduleJobContext.WarningRadio(dr);
                if (GetWarningRadio(dr, type, warningRadio, transport, isFirmwareRecoveryBeforeSynchronizationRead))
                {
                    warningRadios.Add(warningRadio);
                }
                else
                {
                    normalRadios.Add(dr);
                }
            }
            return warningContext;
        }
      

        /// <summary>
        /// A radio with UI modifications gets a warning for a Read job, or for FirmwareRecovery on
        /// the XPR3000 family, each with its own reason text. If that reason is already recorded,
        /// no warning is raised and the radio counts as normal. Example: a UIModified radio with a
        /// Read job gets the Read_ModifyState reason and returns true.
        /// </summary>
        protected virtual bool GetWarningRadio(RadioBase d, JobType type, SelectWarningRadiostoScheduleJobContext.WarningRadio warningRadio, TransportPreference transport, bool isFirmwareRecoveryBeforeSynchronizationRead)
        {
            bool isWarning = false;
            var isFirmwareRecovery = type == JobType.FirmwareRecovery && d.ProductFamily == ProductFamily.XPR3000;
            if ((d.UIModified) && (type == JobType.Read || isFirmwareRecovery))
            {
                var reason = isFirmwareRecovery ? Resources.RMC_JobSchedule_Warning_FactoryReset_ModifyState : Resources.RMC_JobSchedule_Warning_Read_ModifyState;
                if (!warningRadio.OriginalReasonList.Contains(reason))
                {
                    warningRadio.OriginalReasonList.Add(reason);
                    isWarning = true;
                }
            }
            return isWarning;
        }

        /// <summary>
        /// A single-radio context runs DoWork synchronously and stores its JobContainer; otherwise
        /// the operation goes through ExecuteBatchOp.
        /// </summary>
        protected void RunOperationWrapper(ScheduleJobContext context, ScheduleJobBatchOp operation)
        {
            if (context.IsSingleRadioOperation)
            {
                context.JobContainer = operation.DoWork();
            }
            else
            {
                ExecuteBatchOp(operation);
            }
        }

        /// <summary>
        /// Default reports success without doing anything; subclasses supply the real scheduling.
        /// </summary>
        protected virtual bool ExecuteOperation(ScheduleJobContext context)
        {
            return true;
        }

        protected virtual JobType GetJobType(ScheduleJobContext context)
        {
            throw new LegacyCommonException(CommonErrorCode.InvalidOperation, "Shall not coming here");
        }
    }

    public abstract class SelectWarningRadiostoScheduleJobCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Any() == false) throw new ArgumentNullException();
            // Disabled while the context still needs confirmation.
            return !(paras[0] as SelectWarningRadiostoScheduleJobContext).IsNeedConfirm;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || paras.Any() == false) throw new ArgumentNullException();
            var context = paras[0] as SelectWarningRadiostoScheduleJobContext;
            // Selected warning radios come first, followed by all normal radios; warning radios
            // the user did not select are left out of the job.
            var allSelectedRadios = context.SelectWarningRadios.Select(p => p.Radio).ToList();
            allSelectedRadios.AddRange(context.NormalRadios);
            context.ScheduleJobContext.Radios = new ObservableCollection<RadioBase>(allSelectedRadios);
            ExecBatchOP(context.ScheduleJobContext);
            return null;
        }

        protected void RunOperationWrapper(ScheduleJobContext context, ScheduleJobBatchOp operation)
        {
            if (context.IsSingleRadioOperation)
            {
                context.JobContainer = operation.DoWork();
            }
            else
            {
                ExecuteBatchOp(operation);
            }
        }

        /// <summary>
        /// Default does nothing; subclasses run the batch operation, for example through
        /// RunOperationWrapper.
        /// </summary>
        protected virtual void ExecBatchOP(ScheduleJobContext context) { }
    }
}
