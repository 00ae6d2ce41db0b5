/*
 * Submits license assignments of the selected EIDs to the selected radios. CanExecute requires a
 * RegisterRadioLicenseContext with at least one device and at least one selected EID detail. The
 * devices come from the single-radio context or from the multi-radio selection. ExecuteCmd also
 * needs an int soft pool remove type as the second parameter and may ask for confirmation first.
 * It then runs SubmitLicenseAssignmentBatchOp either directly or through the inherited batch
 * runner.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SubmitLicenseAssignmentCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            RegisterRadioLicenseContext lisenceContext = paras[0] as RegisterRadioLicenseContext;
            if (lisenceContext == null)
            {
                return false;
            }
            if (lisenceContext.IsSingleRadioOperation)
            {
                if (!lisenceContext.SROSeletedRadioContext.Devices.Any())
                {
                    return false;
                }
            }
            else if (!lisenceContext.SelectedDevices.Any())
            {
                return false;
            }
            List<EIDDetail> selectedEIDs = lisenceContext.EIDDetails.Cast<EIDDetail>()
            .Where(ed => ed.IsSelected).ToList();
            if (!selectedEIDs.Any())
            {
                return false;
            }
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length < 2)
            {
                return null;
            }
            int softPoolRemoveType = (int)paras[1];
            RegisterRadioLicenseContext lisenceContext = paras[0] as RegisterRadioLicenseContext;
            if (lisenceContext == null)
            {
                return null;
            }
            // This check, and the batch op below, use SelectedDevices in both single-radio and
            // multi-radio modes.
            if (!lisenceContext.SelectedDevices.Any())
            {
                return null;
            }
            List<EIDDetail> eIDDetails = lisenceContext.EIDDetails.Cast<EIDDetail>()
            .Where(ed => ed.IsSelected).ToList();
            // Passed to the batch op as null.
            Dictionary<string, ASK.Interface.ISystemKeyData> askCommentMap = null;

            bool highCapacityForceRegisterpopHiddened = UserConfig.Settings.HiddenWarningMessageCapacityMaxFeatureRegister;
            // The warning applies only under the AWS PAC identifier and while the user has not
            // hidden it in settings.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.AWS && highCapacityForceRegisterpopHiddened == false)
            {
                bool show_HC_Pop = false;
                foreach (PCREIDDetail pcr in eIDDetails)
                {
                    // A feature code of 44 or 45 among the selected details triggers the
                    // confirmation.
                    if (pcr.FeatureCode == 45 || pcr.FeatureCode == 44)
                    {
                        show_HC_Pop = true;
                        break;
                    }
                }
                if (show_HC_Pop)
                {
                    bool userSelect = false;
                    // The dialog runs on the UI dispatcher, and Wait blocks this thread until it
                    // completes, so userSelect is set before it is read. The answer is also
                    // recorded in IsExecuted.
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        userSelect = Interaction.ShowConfirmationDialog(Resources.RMC_CapMaxRegisterWarningMessage, Resources.MessageBox_Title_Warning);
                        lisenceContext.IsExecuted = userSelect;
                    })).Wait();
                    if (!userSelect)
                    {
                        // Declining stops before any batch op is built and returns false rather
                        // than null.
                        return false;
                    }
                }
            }
            SubmitLicenseAssignmentBatchOp batchOp = new SubmitLicenseAssignmentBatchOp(lisenceContext.SelectedDevices.ToList(), eIDDetails, askCommentMap, softPoolRemoveType);
            // A single-radio operation runs synchronously and keeps its job container on the
            // context; otherwise the inherited runner executes the batch.
            if (lisenceContext.IsSingleRadioOperation)
            {
                lisenceContext.JobContainer = batchOp.DoWork();
            }
            else
            {
                ExecuteBatchOp<RadioBase>(batchOp);
            }
            return true;
        }
    }
}
