/*
 * Deletes the selected radios after an access check and a confirmation dialog. CanExecute blocks
 * the command in customer mode, or in maintenance mode for non-admin roles, and otherwise defers
 * to UIValidateService.CanDeleteRadio. ExecuteCmd clones the selection, checks modify access by
 * serial number, asks the user, and then runs a DeleteRadioBatchOp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    ///  DeleteDeviceCommand
    /// </summary>
    internal class DeleteDeviceCommand: CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RuntimeInfo.IsRadioCentralCustomerMode || RadioCentralRoleMonitor.IsMaintenanceModeWithNonAdminRoles())
            {
                return false;
            }

            ICollection rows = paras[0] as ICollection;
            if (rows == null || rows.Count == 0)
            {
                return false;
            }

            var selectedItems = (ICollection)rows;
            var radios = selectedItems.Cast<RadioBase>().ToList();

            return UIValidateService.CanDeleteRadio(radios);
        }

        /// <summary>
        ///  DeleteDeviceCommand execution
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                var selectedItems = paras[0] as ICollection;
                // The batch op receives the Clone results rather than the selected RadioBase
                // objects themselves.
                IList<RadioBase> radios = selectedItems.Cast<RadioBase>().ToList().Select(d => d.Clone() as RadioBase).ToList();

                // If this check throws a CommonException, the user is never asked and the catch
                // below reports the error.
                LocalService.CheckAccessForRadioResources(radios.Select(x => x.SerialNumber).ToList(), ResourceOperations.modify);

                if (Interaction.ShowDeleteRadiosConfirmationDialog(selectedItems.Count))
                {
                    DeleteRadioBatchOp op = new DeleteRadioBatchOp(radios);
                    ExecuteBatchOp(op);
                    return true;
                }
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // The error is logged, then shown with the message looked up from the exception's
                // ErrorId; the method then falls through to return false.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Error);
                Interaction.ShowNotificationDialog(Resources.RMC_DeleteDevices_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId), Resources.Validator_MessageBox_Caption);
            }

            // false means the user declined or a CommonException was handled.
            return false;
        }

    }
}
