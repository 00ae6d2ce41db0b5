/*
 * Deletes the selected keys as one batch operation after the user confirms in a dialog. CanExecute
 * refuses radio-central roles that are not allowed, empty or non-list selections, and keys the
 * local service says cannot be deleted.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System.Linq;

    class DeleteKeyCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("")) return false;
            IList selected = paras[0] as IList;
            if (selected == null || selected.Count == 0) return false;

            // Every selected item must be a KeyBase; otherwise Cast throws InvalidCastException
            // when the list is built.
            return PCRLocalService.CanDeleteKeys(selected.Cast<KeyBase>().ToList());
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            ICollection selectedItems = paras[0] as ICollection;
            var keyList = selectedItems.Cast<KeyBase>().ToList();

            if (Interaction.ShowDeleteKeysConfirmationDialog(selectedItems.Count))
            {
                DeleteKeyBatchOp deleteOp = new DeleteKeyBatchOp(keyList);
                this.ExecuteBatchOp(deleteOp);
                // Returns true only when the dialog is confirmed and the batch operation has been
                // passed to ExecuteBatchOp. Declining returns false and deletes nothing.
                return true;
            }
            return false;
        }
    }
}
