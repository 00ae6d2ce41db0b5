/*
 * Starts a batch import of configuration files once the import context is valid. CanExecute
 * requires an ImportConfigurationContext whose new-set suffix is non-blank and at most ten
 * characters and whose file list is non-empty. ExecuteCmd passes those files and that suffix to
 * ImportConfigurationBatchOp.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ImportConfigurationCommand : CommandBase
    {
        #region ICommand Members

        public override bool CanExecute(params Object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is ImportConfigurationContext))
            {
                return false;
            }

            ImportConfigurationContext importContext = paras[0] as ImportConfigurationContext;
            if (String.IsNullOrWhiteSpace(importContext.NewSetSuffix))
            {
                return false;
            }

            // Length counts characters, so a suffix such as Copy (4) passes while one of 11
            // characters disables the command.
            if (importContext.NewSetSuffix.Length > 10)
            {
                return false;
            }

            if (!importContext.ImportFiles.Any())
            {
                return false;
            }

            return true;
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            ImportConfigurationContext importContext = paras[0] as ImportConfigurationContext;
            ImportConfigurationBatchOp batchOp = new ImportConfigurationBatchOp(importContext.ImportFiles, importContext.NewSetSuffix);
            // The batch operation does the importing; the command itself returns null.
            ExecuteBatchOp(batchOp);
            return null;
        }

        #endregion
    }
}
