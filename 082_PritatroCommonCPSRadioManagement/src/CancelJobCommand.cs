/*
 * Cancels jobs on the selected radios, and is enabled only when the role allows it and every
 * selected radio is in a cancellable job state. On execution the selection is split. If any
 * radio's job is Running while its cruncher is closing, those radios go into a
 * SelectRunningRadiosContext with an empty selection list for the user to choose from, and nothing
 * is cancelled yet. Otherwise every radio is cancelled at once through a CancelJobBatchOp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// CancelJobCommand
    /// </summary>
    internal class CancelJobCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }

            // paras[0] is expected to be the selected rows; anything that is not an ICollection
            // counts as an empty selection and disables the command.
            ICollection selectedItems = paras[0] as ICollection;
            if (selectedItems == null || selectedItems.Count == 0)
            {
                return false;
            }

            return CanCancel(selectedItems);
        }

        /// <summary>
        /// CancelJobCommand execution
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The cast throws InvalidCastException if any selected item is not a RadioBase.
            List<RadioBase> radios = (paras[0] as ICollection).Cast<RadioBase>().ToList();

            ObservableCollection<RadioBase> noconfirmNeedRadios = new ObservableCollection<RadioBase>();
            ObservableCollection<RadioBase> runningRadios = new ObservableCollection<RadioBase>();
            foreach (RadioBase radio in radios)
            {
                // A Running job alone does not need confirmation; the cruncher must also be
                // closing. A Running radio with any other cruncher status goes straight into the
                // no-confirmation list.
                if ((radio.JobStatus == JobStatus.Running)
                    && radio.CruncherStatus == CruncherStatus.CruncherClosing)
                {
                    runningRadios.Add(radio);
                }
                else
                {
                    noconfirmNeedRadios.Add(radio);
                }
            }

            // If even one radio needs confirmation, no batch op runs here. The confirmation-free
            // radios travel in Radios, one of the fields CancelRunningJobsCommand reads and merges
            // with the picked running radios.
            if (runningRadios.Any())
            {
                SelectRunningRadiosContext context = new SelectRunningRadiosContext
                {
                    SelectRunningRadios = new ObservableCollection<RadioBase>(),
                    Radios = noconfirmNeedRadios,
                    RunningRadios = runningRadios,
                };
                Interaction.ShowSelectRunningRadiosDialog(context);

                return true;
            }

            CancelJobBatchOp op = new CancelJobBatchOp(noconfirmNeedRadios);
            ExecuteBatchOp(op);

            return true;
        }

        private bool CanCancel(ICollection selectedItems)
        {
            bool canCancel = true;

            if (null == selectedItems || selectedItems.Count == 0)
            {
                return false;
            }

            foreach (RadioBase item in selectedItems)
            {
                bool canSwitchOverCruncher = UIValidateService.IsRadioSwitchoverRequired(item.JobStatus, item.CruncherStatus);

                // A radio fails only when its status is none of the listed states, its status name
                // does not contain the Waiting name followed by an underscore, and no cruncher
                // switchover is required. One failing radio disables the command for the whole
                // selection.
                if (item.JobStatus != JobStatus.Uploading  &&
                    item.JobStatus != JobStatus.Running &&
                    item.JobStatus != JobStatus.Pending &&
                    item.JobStatus != JobStatus.Cancelling &&
                    item.JobStatus != JobStatus.Retrying &&
                    !item.JobStatus.ToString().Contains(JobStatus.Waiting.ToString() + "_") &&
                    !canSwitchOverCruncher)
                {
                    canCancel = false;
                    break;
                }
            }

            return canCancel;
        }
    }
}
