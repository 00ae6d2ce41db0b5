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
        void ShowProgressDialog(ProgressContext progressContext);

        /// <summary>
        /// Switches the shell to a main module ("Radio", "Configuration", "Set" ...); false when a
        /// view refused to leave the current one.
        /// </summary>
        bool Go(string mainModule);

        void ShowSetView();

        void ShowConfigurationEditor(object item);

        /// <summary>
        /// Opens the field a GUI path points at in the active editor; false when it could not.
        /// </summary>
        bool FocusOnRadioFeautreField(RfGuiPath path);

        bool ShowSaveSetConfirmationDialog(SaveSetConfirmationContext context);

        bool ShowReplaceSetWhenAddConfirmationDialog();

        void ShowRejectedSet_CopySetFrom(ShowRejectedSet_CopySetFrom_Context context);

        void ShowSelectDeviceDialog(SelectDeviceContext context);

        void ShowRadioIdentityDialog(ProgramDeviceContext context);

        void ShowSTAProgressWindow(ProgressContext progressContext);

        void ShowPasswordDialog(PasswordContext context);

        void ShowAddKeyViewPasswordDialog(AddKeyViewPasswordContext context);

        void ShowChangeKeyViewPasswordDialog(ChangeKeyViewPasswordContext context);

        void ShowCheckKeyViewPasswordDialog(CheckKeyViewPasswordContext context);

        bool ShowCustomizedConfirmationDialog(CustomizedConfirmationContext context);
    }
}
