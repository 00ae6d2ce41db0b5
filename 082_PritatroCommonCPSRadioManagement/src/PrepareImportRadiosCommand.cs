/*
 * Collects the files for a radio import and opens the import dialog with a prepared
 * ImportRadiosContext. The target group comes from paras[0]. The file list comes from paras[1]
 * when one is given and otherwise from an open-file dialog. The context carries the group ID, the
 * files, password pairs built from the files and a validator. The radio service's mass-flash
 * setting decides whether the override options are editable, with Overwrite_Always as the preset.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PrepareImportRadiosCommand : CommandBase
    {
        private readonly IServiceContainer _serviceContainer;

        public PrepareImportRadiosCommand(IServiceContainer serviceContainer = null, IInternalInstances internalInstances = null) :base(internalInstances: internalInstances)
        {
            this._serviceContainer = serviceContainer ?? ServiceContainer.Instance;
        }

        public override bool CanExecute(params object[] paras)
        {
            // The role check is passed an empty string.
            if(RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("AddDevice", "write");
            // paras[0] must be a Group. Anything else gives null, and reading ID then throws.
            var group = paras[0] as Group; 
            var groupId = group.ID;
            string[] files;

            // A second parameter must be a List<string>, and it replaces the file dialog.
            if (paras.Length == 2)
            {
                files = ((List<string>)paras[1]).ToArray();
            }
            else
            {
                files = Interaction.ShowOpenFileDialogForImportRadios();
            }
            // A cancelled dialog or an empty list ends the command without opening the import
            // dialog.
            if (files == null || !files.Any()) return null;

            var importRadioContext = new ImportRadiosContext
                                     {
                                         OverrideOption = null,
                                         GroupID = groupId,
                                         FileNames = files.ToArray()
                                     };
            bool isMassFlashSetting;
            // Only when this call returns true and the mass-flash setting is on are the override
            // choices made editable and Overwrite_Always preset. Otherwise OverrideOption stays
            // null.
            if (this._serviceContainer.RadioService.IsInitializeImportRadio(out isMassFlashSetting) && isMassFlashSetting)
            {
                importRadioContext.IsAlwaysOverrideEditable = true;
                importRadioContext.IsNeverOverrideEditable = true;
                importRadioContext.IsOverrideWhenFlashcodeNotChangedEditable = true;
                importRadioContext.OverrideOption = Server.CommonDBConstants.OverwriteOption.Overwrite_Always;
            }
            // The dialog receives the context with its validator and one password collection built
            // from the chosen files.
            importRadioContext.Validator = new ImportRadioContextValidator();
            var filePasswords = new ObservableCollection<FileAndArchivePasswordPair>().InitializeFrom(files);
            importRadioContext.FilePasswords = filePasswords;

            Interaction.ShowImportRadiosDialog(importRadioContext);

            return null;
        }
    }
}
