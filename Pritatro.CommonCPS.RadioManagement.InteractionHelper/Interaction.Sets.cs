/*
 * Requests the TelePort set editor, the save-as-set dialog and the import-radios dialog through
 * the event aggregator, and sends export file choices through ShowSaveFileDialog. Neither that
 * helper nor the folder picker opens a dialog itself. Each publishes a parameter object, reads
 * IsSuccess and the chosen path back from it once Publish returns, and turns an unsuccessful
 * result into null.
 */
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        public void ShowTelePortSetEditor(Set set)
        {
            _eventAggregator.GetEvent<ShowTelePortSetEditorRequestedEvent>().Publish(set);
        }

        public void ShowTelePortSaveAsSetDialog(SaveAsSetContext context)
        {
            _eventAggregator.GetEvent<ShowTelePortSaveAsSetDialogRequestedEvent>().Publish(context);
        }

        public void ShowImportRadiosDialog(ImportRadiosContext context)
        {
            _eventAggregator.GetEvent<ShowImportRadiosDialogRequestedEvent>().Publish(context);
        }

        public string ShowSaveFileDialogForExportRadio(string fileName)
        {
            // Only the title differs between these export prompts. No filter is passed, so the
            // optional filter stays null in the published parameter.
            return ShowSaveFileDialog(fileName, Resources.RMC_Title_ExportRadio);
        }

        /// <summary>
        /// The MNIS XML file is offered under the given name; every product family writes the same format.
        /// </summary>
        public string ShowSaveFileDialogForExportToMNISXML(string fileName, ProductFamily? productFamily)
        {
            return ShowSaveFileDialog(fileName, Resources.RMC_Title_ExportToMNISXML);
        }

        public string ShowExportConfigurationDialog(string fileName)
        {
            return ShowSaveFileDialog(fileName, Resources.RMC_Title_ExportConfiguration);
        }

        public string ShowExportConfigurationSelectFolderDialog()
        {
            var param = new ShowRMSelectFolderDialogEventParam { Title = Resources.RMC_Title_ExportConfiguration };
            _eventAggregator.GetEvent<ShowRMSelectFolderDialogRequestedEvent>().Publish(param);
            // SelectedPath is ignored unless the subscriber set IsSuccess, so a cancelled pick
            // yields null even if a path was filled in.
            return param.IsSuccess ? param.SelectedPath : null;
        }

        /// <summary>
        /// The dialog's view sets IsSuccess and FileName before Publish returns; null when cancelled.
        /// </summary>
        private string ShowSaveFileDialog(string fileName, string title, string filter = null)
        {
            var param = new ShowRMSaveFileDialogEventParam { FileName = fileName, Title = title, Filter = filter };
            _eventAggregator.GetEvent<ShowRMSaveFileDialogRequestedEvent>().Publish(param);
            // IsSuccess decides the result: with IsSuccess false, null is returned even when
            // FileName still holds the suggested name.
            return param.IsSuccess ? param.FileName : null;
        }
    }
}
