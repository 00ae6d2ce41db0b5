/*
 * Exports the selected configurations to files through a batch operation. CanExecute needs a role
 * that Radio Central allows and exactly one argument holding a non-empty configuration list.
 * ExecuteCmd checks view access on all their IDs, then asks for a file name when one configuration
 * is selected or a folder when several are. It maps each configuration ID to its target path and
 * passes that map, with the list, to ExportConfigurationBatchOp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.IO;



namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ExportConfigurationCommand : CommandBase
    {
        #region ICommand Members

        public override bool CanExecute(params Object[] paras)
        {
            // if radio central with another user login
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            IList<Configuration> configurations = paras[0] as IList<Configuration>;

            if (configurations == null || !configurations.Any())
            {
                return false;
            }

            return true;
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            IList<Configuration> configurations = paras[0] as IList<Configuration>;
            //Get All Configuation Names
            List<string> configurationNames = configurations.Select(x => x.ID.ToString()).ToList();
            LocalService.CheckAccessForConfigurationResources(configurationNames, "view");
            Dictionary<Guid, string> exportConfigurations = new Dictionary<Guid, string>();
            if (configurations.Count == 1)
            {
                string fileName = Interaction.ShowExportConfigurationDialog(String.Empty);
                // A cancelled or empty file name ends the command with nothing exported.
                if (string.IsNullOrEmpty(fileName))
                {
                    return null;
                }

                exportConfigurations.Add(configurations[0].ID.Value, fileName);
            }
            else
            {
                string exportPath = Interaction.ShowExportConfigurationSelectFolderDialog();
                // Only null counts as cancelling the folder dialog here.
                if (null == exportPath)
                {
                    return null;
                }
                foreach (Configuration config in configurations)
                {
                    // Each file is named from the configuration's name with invalid characters
                    // replaced, plus a .dbn extension; e.g. a configuration named Main, needing no
                    // replacement, in folder Out becomes Out\Main.dbn.
                    string fileName = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.ReplaceInvalidCharacters(config.Name);
                    var path = Path.Combine(exportPath, fileName + ".dbn");

                    // Dictionary.Add throws on a repeated ID, and two configurations whose
                    // sanitized names match map to the same path.
                    exportConfigurations.Add(config.ID.Value, path);
                }
            }
            ExportConfigurationBatchOp batchOp = new ExportConfigurationBatchOp(configurations, exportConfigurations);
            ExecuteBatchOp(batchOp);
            return null;
        }

        #endregion
    }
}
