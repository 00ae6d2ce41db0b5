/*
 * Gates and runs the add-permissions action for a group of configurations. CanExecute enables it
 * only when the model holds a non-blank entity, has no entity error and has at least one selected
 * permission. ExecuteCmd first checks write access on the configuration-permissions resource. It
 * then keeps only the selected permission pairs and passes the configurations, those pairs and the
 * entity to a batch operation, which is run through the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// handler for AddConfigurationPermissions command
    /// </summary>
    class AddConfigurationPermissionsCommand : CommandBase
    {

        /// <summary>
        /// paras[0] must be an AddConfigurationPermissionsContext; any other value, including null,
        /// disables the command instead of throwing.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            // Check whether the entity has been inputted
            AddConfigurationPermissionsContext context = paras[0] as AddConfigurationPermissionsContext;
            if (context != null)
            {
                if (!string.IsNullOrWhiteSpace(context.AddConfigurationPermissionsModel.Entity) &&
                    string.IsNullOrEmpty(context.AddConfigurationPermissionsModel.EntityError))
                {
                    return context.AddConfigurationPermissionsModel.PermissionSelection.Any(x => x.Value);
                }
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The access check runs before the context is read, so its outcome applies before any
            // batch is built.
            this.LocalService.CheckAccessForResource("ConfigurationPermissions", "write");
            AddConfigurationPermissionsContext context = paras[0] as AddConfigurationPermissionsContext;
            List<Configuration> configurations = context.Configurations;
            // Only pairs whose Value is true reach the batch; e.g. {A:true, B:false} passes just
            // A.
            List<KeyValuePair<string, bool>> permissionSelection = context.AddConfigurationPermissionsModel.PermissionSelection.Where(x => x.Value).ToList();
            string entity = context.AddConfigurationPermissionsModel.Entity;

            AddConfigurationPermissionsBatchOp batch = new AddConfigurationPermissionsBatchOp(configurations, permissionSelection, entity);
            this.ExecuteBatchOp(batch);

            return true;
        }

    }
}
