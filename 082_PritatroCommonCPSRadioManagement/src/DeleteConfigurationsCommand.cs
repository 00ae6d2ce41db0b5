/*
 * Deletes a list of configurations after checking the role, the access rights and the user's
 * confirmation. CanExecute requires one non-empty IList<Configuration> argument in which every
 * configuration passes ConfigEditorService.CanDelete. ExecuteCmd checks modify access for all
 * configuration IDs, asks the user, and hands the list to DeleteConfigurationBatchOp.
 */
using System.Linq;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server;

namespace Pritatro.CommonCPS.RadioManagement.Command
{

    internal class DeleteConfigurationsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(string.Empty))
            {
                return false;
            }

            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            var configs = paras[0] as IList<Configuration>;
            if (configs == null || configs.Count == 0)
            {
                return false;
            }

            // A single configuration that cannot be deleted disables the command for the whole
            // selection.
            foreach (Configuration q in configs)
            {
                if (ConfigEditorService.CanDelete(q))
                {
                    continue;
                }

                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var configs = (IList<Configuration>)paras[0];
            var idList = configs.Select(x => x.ID.ToString()).ToList();
            // Access is checked for every selected ID, as strings, before the confirmation dialog
            // is shown.
            LocalService.CheckAccessForConfigurationResources(idList, "modify");

            // If the user declines, nothing is deleted, but the command still returns true.
            if (Interaction.ShowDeleteConfigConfirmationDialog(configs.Count))
            {
                DeleteConfigurationBatchOp batchOp = new DeleteConfigurationBatchOp(configs);
                base.ExecuteBatchOp(batchOp);
            }

            return true;
        }
    }
}
