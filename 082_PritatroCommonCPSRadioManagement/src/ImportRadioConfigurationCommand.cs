/*
 * Opens the import-radios dialog for files that either the caller passes or the user picks,
 * targeting the group given as the first parameter. The context carries the group ID and file
 * names. When the radio service reports an initialize-import with default export or restore, all
 * three override choices become editable and always-overwrite is preselected. Each file gets a
 * password entry before the dialog opens.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ImportRadioConfigurationCommand : PrepareImportRadiosCommand
	{
        private readonly IServiceContainer _serviceContainer;

        public ImportRadioConfigurationCommand(IServiceContainer serviceContainer=null, IInternalInstances internalInstances = null):base(serviceContainer, internalInstances)
        {
            // Falls back to the shared singleton when no container is injected.
            _serviceContainer =serviceContainer ??  ServiceContainer.Instance;
        }
       
		protected override object ExecuteCmd(params object[] paras)
		{
			var parent = paras[0] as Group;
            System.Guid? parentID = parent.ID;
            string[] selectFiles;
			// Exactly two parameters means the second is a List<string> of paths. Any other count
			// opens the file picker.
			if (paras.Length == 2)
			{
				selectFiles = ((List<string>)paras[1]).ToArray();
			}
			else
			{
				selectFiles = Interaction.ShowOpenFileDialogForImportRadios();
			}

			// A null or empty selection, as from a cancelled picker, does nothing.
			if (selectFiles != null && selectFiles.Length > 0)
			{
                bool isDefaultExportOrRestore;
                var imporRadiosContext = new ImportRadiosContext
                {
                    OverrideOption = null,
                    GroupID = parentID,
                    FileNames = selectFiles.ToArray()
                };

				// The override options are unlocked only when the call returns true and the out
				// flag is also true.
				if (_serviceContainer.RadioService.IsInitializeImportRadio(out isDefaultExportOrRestore)
					&& isDefaultExportOrRestore)
				{
					imporRadiosContext.IsAlwaysOverrideEditable = true;
					imporRadiosContext.IsNeverOverrideEditable = true;
					imporRadiosContext.IsOverrideWhenFlashcodeNotChangedEditable = true;
					imporRadiosContext.OverrideOption = OverwriteOption.Overwrite_Always;
				}

				imporRadiosContext.Validator = new ImportRadioContextValidator();
				var fileAndArchivePasswordPairs = new ObservableCollection<FileAndArchivePasswordPair>()
					.InitializeFrom(selectFiles);
				imporRadiosContext.FilePasswords = fileAndArchivePasswordPairs;
				Interaction.ShowImportRadiosDialog(imporRadiosContext);
			}

			return null;
		}
    }
}
