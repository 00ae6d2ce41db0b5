/*
 * Declares the set and radio requests: editing a set, saving it as another set, importing radios,
 * and pickers for exporting radios and configurations that return the chosen path or folder as a
 * string.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial interface IInteraction
    {
        void ShowTelePortSetEditor(Set set);

        void ShowTelePortSaveAsSetDialog(SaveAsSetContext context);

        void ShowImportRadiosDialog(ImportRadiosContext context);

        string ShowSaveFileDialogForExportRadio(string fileName);

        string ShowSaveFileDialogForExportToMNISXML(string fileName, ProductFamily? productFamily);

        string ShowExportConfigurationDialog(string fileName);

        string ShowExportConfigurationSelectFolderDialog();
    }
}
