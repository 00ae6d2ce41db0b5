/*
 * Opens the add-configuration-permissions dialog for the selected configurations after a
 * write-access check on the configuration permissions resource, with every known permission
 * initially unselected.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using System.Collections;
using System.Collections.Generic;

using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PrepareAddConfigurationPermissionsCommand: CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Reads paras[0] with no length check, so at least one parameter is required; a
            // non-list or empty list disables the command.
            var configurations = paras[0] as IList;
            return configurations != null && configurations.Count != 0;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            LocalService.CheckAccessForResource("ConfigurationPermissions", "write");

            // Every item must be a Configuration, or Cast throws InvalidCastException when ToList
            // enumerates.
            List<Configuration> configurations = (paras[0] as ICollection).Cast<Configuration>().ToList();
            IInteraction interaction = InteractionFactory.GetInstance();
            var ctx = new AddConfigurationPermissionsContext()
            {
                AddConfigurationPermissionsModel = new AddConfigurationPermissionsModel()
                {
                    PermissionSelection = AccessControlPermissions.ConfigurationPermissions.ToDictionary(x => x, x => false),
                    Validator = new AddPermissionCommonContextValidator()
                },
                Configurations = configurations
            };
            // Errors are cleared on the freshly built model before the dialog shows it.
            ctx.AddConfigurationPermissionsModel.CleanErrors();
            interaction.ShowAddConfigurationPermissionsDialog(ctx);

            return true;
        }
    }
}
