/*
 * Gates and runs the add-permissions action for a group of radios. CanExecute requires a non-blank
 * entity with no entity error and at least one selected permission. ExecuteCmd passes the radios,
 * the selected permission pairs and the entity to a batch operation, which is run through the base
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// handler for AddRadioPermissions command
    /// </summary>
    class AddRadioPermissionsCommand : CommandBase
    {

        /// <summary>
        /// A missing or wrongly typed paras[0] gives null from the as-cast and leaves the command
        /// disabled.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            // Check whether the entity has been inputted
            AddRadioPermissionsContext context = paras[0] as AddRadioPermissionsContext;
            if (context != null)
            {
                if (!string.IsNullOrWhiteSpace(context.AddRadioPermissionsModel.Entity) &&
                    string.IsNullOrEmpty(context.AddRadioPermissionsModel.EntityError))
                {
                    return context.AddRadioPermissionsModel.PermissionSelection.Any(x => x.Value);
                }
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            AddRadioPermissionsContext context = paras[0] as AddRadioPermissionsContext;
            List<RadioBase> radios = context.Radios;
            // Unselected pairs are dropped here, so the batch receives only permissions whose
            // Value is true.
            List<KeyValuePair<string, bool>> permissionSelection = context.AddRadioPermissionsModel.PermissionSelection.Where(x => x.Value).ToList();
            string entity = context.AddRadioPermissionsModel.Entity;

            AddRadioPermissionsBatchOp batch = new AddRadioPermissionsBatchOp(radios, permissionSelection, entity);
            this.ExecuteBatchOp(batch);

            return true;
        }

    }
}
