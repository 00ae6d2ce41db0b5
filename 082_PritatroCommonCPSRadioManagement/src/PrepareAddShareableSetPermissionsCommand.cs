/*
 * Opens the add-shareable-set-permissions dialog for the selected sets after an admin access
 * check, passing only the set IDs and starting with every shareable set permission unselected.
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
    public class PrepareAddShareableSetPermissionsCommand: CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // paras[0] must exist; the command is enabled only for a non-empty list.
            var sets = paras[0] as IList;
            return sets != null && sets.Count != 0;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Runs before the dialog context is built or shown.
            LocalService.CheckAdminAccessPermission();

            // Every item must be a Set, or Cast throws InvalidCastException during ToList.
            List<Set> sets = (paras[0] as ICollection).Cast<Set>().ToList();
            IInteraction interaction = InteractionFactory.GetInstance();

            // The context keeps only the IDs, in selection order, not the Set objects.
            var ctx = new AddShareableSetPermissionsContext()
            {
                AddShareableSetPermissionsModel = new AddShareableSetPermissionsModel()
                {
                    PermissionSelection = AccessControlPermissions.ShareableSetPermissions.ToDictionary(x => x, x => false),
                    Validator = new AddPermissionCommonContextValidator()
                },
                SetEntitiesUuids = sets.Select(set => set.ID.Value).ToList()
            };
            ctx.AddShareableSetPermissionsModel.CleanErrors();
            interaction.ShowAddShareableSetPermissionsDialog(ctx);

            return true;
        }
    }
}
