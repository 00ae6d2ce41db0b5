using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// The dialogs of the desktop program's archive, device, key, package and settings commands.
    /// </summary>
    public partial interface IInteraction
    {
        string[] ShowOpenFileDialogForOpenArchive();

        string[] ShowSaveAsFileDialogForSaveArchive(string fileName);

        /// <summary>
        /// True when the user confirmed the dialog; the chosen option is on the context.
        /// </summary>
        bool ShowValidatingLicenseAndFwDialog(ValidatingLicenseAndFwContext context);

        void ShowUpdateDeviceDialog(UpdateDeviceContext context);

        void ShowResetIdentifiersDialog(ResetIdentifiersContext context);

        void ShowImportPCRFirmwaresDialog(ImportPCRFirmwaresContext context);

        string[] ShowOpenFileDialogForImportGeneralPackageFiles();

        void ShowAddPrivacyKeyDialog(AddPrivacyKeyContext context);

        void ShowAddOTAPKeyDialog(AddOTAPKeyContext context);

        void ShowAddRASKeyDialog(AddRASKeyContext context);

        void ShowAddSymmetricKeyDialog(AddSymmetricKeyContext context);

        void ShowCpsPreSharedKeysDialog();

        void ShowCpsSelectPreSharedKeyDialog(CpsSelectPreSharedKeyContext context);

        void ShowSettingsDialog(SettingsContext context);

        void ShowUpdateLogSettingRequestedEvent(LogSetting logSetting);

        /// <summary>
        /// Opens the reports window for the context's radio.
        /// </summary>
        void ShowCpsReportsWindow(CpsReportsContext context);
    }
}
