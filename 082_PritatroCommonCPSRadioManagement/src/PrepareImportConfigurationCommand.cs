/*
 * Collects configuration files to import and opens the import dialog, after first checking write
 * access on AddConfiguration. The paths come either from a single list argument, as when
 * configuration files are dragged in, or from an open-file dialog. A non-empty set of paths is
 * wrapped in an ImportConfigurationContext, with the localized copy title as the default new-set
 * suffix.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System.Windows;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareImportConfigurationCommand : CommandBase
    {
        /// <summary>
        /// Exposes the radio feature operation factory's instance as IConfigOperation; the cast
        /// throws if that instance doesn't implement it.
        /// </summary>
        Pritatro.CommonCPS.RadioManagement.SharedServices.IConfigOperation ConfigOperation
        {
            get
            {
                return (SharedServices.IConfigOperation)SharedServices.RadioFeatureOperationFactory.GetInstance();
            }
        }
        public override bool CanExecute(params object[] paras)
        {
            // if radio central with another user login
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }
            // The base check gets no arguments; paras are not forwarded.
            return base.CanExecute();
        }


        protected override Object ExecuteCmd(params Object[] paras)
        {
            LocalService.CheckAccessForResource("AddConfiguration", "write");
            IInteraction interaction = InteractionFactory.GetInstance();
            string[] importFilesStr;
            if (paras.Length == 1)
            {
                // by drag configuration list to start this command.
                List<string> filePathes = (List<string>)paras[0];
                importFilesStr = filePathes.ToArray();
            }
            else
            {
                // Any argument count other than one, including none, opens the file dialog.
                importFilesStr = interaction.ShowOpenFileDialogForImportConfiguration();
            }

            // A cancelled dialog or an empty path list ends the command without showing the import
            // dialog.
            if (importFilesStr != null && importFilesStr.Length > 0)
            {
                List<string> importFiles = importFilesStr.ToList();

                ImportConfigurationContext importContext = new ImportConfigurationContext
                {
                    ImportFiles = importFiles.ToList(),
                    NewSetSuffix = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Title_Copy
                };
                interaction.ShowImportConfigurationDialog(importContext);
            }
            return null;
        }
    }
}
