using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Asks the shell for a dialog or a change of its state. Each call raises the matching
    /// request; the views that subscribe to it show the dialog.
    /// </summary>
    public interface IInteraction
    {
        void ShowNotificationDialog(string message, string title);

        bool ShowConfirmationDialog(string message, string title);

        void ShowSystemAccessKeyQRCodeDialog(ShowSystemAccessKeyQRCodeContext context);

        string[] ShowOpenFileDialogForImportWOCFiles(string initialDirectory);

        void ChangeArchiveProtectionButtonState(ArchiveProtectionState state);

        void ShowArchivePasswordDialog(ArchivePasswordContext context);

        /// <summary>
        /// Tells the output pane how many items one of its panels now holds.
        /// </summary>
        void NotifyOutputPaneItemChanged(KeyValuePair<DockPanelNames, int> item);

        void ShowCpsProgressDialog(CpsProgressContext progressContext);

        /// <summary>
        /// Warns that the database space has reached the given level.
        /// </summary>
        void DatabaseSpaceWarning(DatabaseSpaceLevel level);
    }
}
