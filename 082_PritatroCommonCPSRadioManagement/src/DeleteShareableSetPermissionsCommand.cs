/*
 * Deletes shareable-set permissions chosen in a list. CanExecute enables the command only for a
 * non-null, non-empty IList. ExecuteCmd checks modify access, asks the user to confirm with the
 * item count, and on confirmation runs a delete batch operation through the base class.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.Collections;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// handler for DeleteShareableSetPermissions command
    /// </summary>
    class DeleteShareableSetPermissionsCommand : CommandBase
    {

        public override bool CanExecute(params object[] paras)
        {
            IList shareableSetPermissionsArray = paras[0] as IList;
            // A null or empty selection disables the command, so ExecuteCmd can assume at least
            // one item.
            if (shareableSetPermissionsArray == null || shareableSetPermissionsArray.Count == 0)
            {
                return false;
            }
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForShareableSetResource("ShareableSetPermissions", "modify");
            ICollection shareableSetPermissionList = paras[0] as ICollection;
            // Cast throws InvalidCastException if any element is not a ShareableSetPermission.
            IList<ShareableSetPermission> shareableSetPermissions = shareableSetPermissionList.Cast<ShareableSetPermission>().ToList();
            // Declining the dialog returns false and builds no batch; e.g. three selected items
            // give a prompt showing 3.
            if (Interaction.ShowDeleteShareableSetPermissionsConfiramtionDialog(shareableSetPermissionList.Count))
            {
                DeleteShareableSetPermissionBatchOp batch = new DeleteShareableSetPermissionBatchOp(shareableSetPermissions);
                this.ExecuteBatchOp(batch);
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
