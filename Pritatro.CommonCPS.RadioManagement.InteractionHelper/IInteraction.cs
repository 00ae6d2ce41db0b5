/*
 * Declares the requests view models make of the shell. The return type carries the user's answer:
 * bool for confirmations and some dialogs, string or string[] for pickers, RMDataGridInfo for grid
 * reads. Most void methods take a context object, so any result can only come back through that
 * context or other shared state.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Asks the shell for a dialog or a change of its state. Each call raises the matching
    /// request; the views that subscribe to it show the dialog.
    /// </summary>
    public partial interface IInteraction
    {
        /// <summary>
        /// Returns nothing, so the caller learns nothing about how the dialog closed;
        /// ShowConfirmationDialog returns an answer.
        /// </summary>
        void ShowNotificationDialog(string message, string title);

        /// <summary>
        /// Takes the message before the title, as ShowNotificationDialog does. The bool is the
        /// user's answer.
        /// </summary>
        bool ShowConfirmationDialog(string message, string title);

        void ShowSystemAccessKeyQRCodeDialog(ShowSystemAccessKeyQRCodeContext context);

        /// <summary>
        /// Returns an array, so one pick can yield several files.
        /// </summary>
        string[] ShowOpenFileDialogForImportWOCFiles(string initialDirectory);

        void ChangeArchiveProtectionButtonState(ArchiveProtectionState state);

        void ShowArchivePasswordDialog(ArchivePasswordContext context);

        /// <summary>
        /// Tells the output pane how many items one of its panels now holds.
        /// </summary>
        void NotifyOutputPaneItemChanged(KeyValuePair<DockPanelNames, int> item);

        /// <summary>
        /// There are four progress requests. This one takes a CpsProgressContext.
        /// ShowProgressDialog, ShowRefreshProgressDialog and ShowSTAProgressWindow all take a
        /// ProgressContext, so callers choose among those three by method name.
        /// </summary>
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

        /// <summary>
        /// The parameter is typed object, so the compiler checks nothing about what is passed.
        /// </summary>
        void ShowConfigurationEditor(object item);

        /// <summary>
        /// Opens the field a GUI path points at in the active editor; false when it could not.
        /// </summary>
        bool FocusOnRadioFeautreField(RfGuiPath path);

        bool ShowSaveSetConfirmationDialog(SaveSetConfirmationContext context);

        /// <summary>
        /// Takes no arguments, so the dialog is given nothing about the set concerned. The same
        /// holds for the other replace-set confirmations.
        /// </summary>
        bool ShowReplaceSetWhenAddConfirmationDialog();

        void ShowRejectedSet_CopySetFrom(ShowRejectedSet_CopySetFrom_Context context);

        void ShowFillOperationWarningDialog(FillOperationWarningContext context);

        /// <summary>
        /// Disables the main view while a long step runs; HideWaitingIndicator enables it again.
        /// </summary>
        void ShowWaitingIndicator();

        /// <summary>
        /// Each ShowWaitingIndicator needs a matching call here, even when the long step fails, or
        /// the main view stays disabled.
        /// </summary>
        void HideWaitingIndicator();

        /// <summary>
        /// The CSV file the user picked, or null when the dialog was cancelled.
        /// </summary>
        string ShowOpenFileDialogForImportFromCSV(bool isEmbeddedSet);

        /// <summary>
        /// These Get methods return a value instead of opening a dialog; the same pattern is used
        /// by the permission and PCRSystem readers below.
        /// </summary>
        RMDataGridInfo GetDataGridInfoForRadios();

        RMDataGridInfo GetDataGridInfoForSAC();

        RMDataGridInfo GetDataGridInfoForTGSA();

        /// <summary>
        /// QueryEditorContext is shared by this dialog and by ShowChooseQueryTypeDialog,
        /// ShowQueryEditor, ShowSetQueryNameForSaveAsDialog and ShowSetCopyQueryNameDialog, so one
        /// context can pass through all of them.
        /// </summary>
        void ShowSetQueryNameDialog(QueryEditorContext context);

        void ShowSelectSetsDialog(AssignSetsContext context);

        bool ShowReplaceSetWhenAssignConfirmationDialog();

        /// <summary>
        /// False when the user cancelled the dialog.
        /// </summary>
        bool ShowSaveTempConfigurationDialog(SaveTempConfigurationContext context);

        /// <summary>
        /// Unlike ShowSystemAccessKeyQRCodeDialog, this QR request takes its own
        /// GenerateQRCodeContext.
        /// </summary>
        void ShowGenerateQRCodeDialog(GenerateQRCodeContext context);

        void ShowCopyPasteWarningViewDialog(CopyPasteWarningContext context);

        void ShowApplyTemplatetoRelatedRadiosDialog(ApplyTemplatetoRelatedRadiosContext context);

        void ShowModifyCodeplugPasswordDialog(ModifyCodeplugPasswordContext context);

        void ShowAddRadioDialog(AddRadioContext context);

        void ShowSelectPCRLanguagePackDialog(SelectPCRLanguagePackContext context);

        void ShowAddConfigurationDialog(AddConfigurationContext context);

        void ShowSelectFirmwareDialog(SelectFirmwareContext context);

        /// <summary>
        /// Two about requests exist, one here and ShowCpsAboutDialog; neither takes arguments.
        /// </summary>
        void ShowAboutDialog();

        void ShowCpsAboutDialog();

        void ShowCpsSettingsDialog(CpsSettingsContext context);

        void ShowRefreshProgressDialog(ProgressContext progressContext);

        void ShowChooseQueryTypeDialog(QueryEditorContext context);

        void ShowQueryEditor(QueryEditorContext context);

        /// <summary>
        /// Pairs a pane with a background-work status, as NotifyOutputPaneItemChanged pairs a pane
        /// with a count.
        /// </summary>
        void NotifyOutputPaneBackgroundWork(KeyValuePair<DockPanelNames, OutputPaneBackgroundWorkStatus> item);

        void ShowEditConfigurableButtonsPanelWindow();

        void ShowSetReferenceDialog(ShowSetReferenceContext context);

        RMDataGridInfo GetDataGridInfoForConfigurationPermissions();

        RMDataGridInfo GetDataGridInfoForRadioPermissions();

        RMDataGridInfo GetDataGridInfoForShareableSetPermissions();

        RMDataGridInfo GetDataGridInfoForPCRSystem();

        /// <summary>
        /// The delete confirmations take only a count, e.g. ShowDeleteRadiosConfirmationDialog(3)
        /// for three selected radios, and return the user's answer.
        /// </summary>
        bool ShowDeleteRadiosConfirmationDialog(int amount);

        bool ShowDeleteConfigConfirmationDialog(int amount);

        bool ShowDeleteIPProgramSystemsConfirmationDialog(int amount);

        bool ShowDeleteKeysConfirmationDialog(int amount);

        bool ShowDeletePackagesConfirmationDialog(int amount);

        bool ShowDeleteQueryConfirmationDialog(int amount);

        bool ShowDeleteSACRecordsConfirmationDialog(int amount);

        bool ShowDeleteTGSARecordsConfirmationDialog(int amount);

        bool ShowDeleteTemplatesConfirmationDialog(int amount);

        bool ShowDeleteTelePortSetsConfirmationDialog(int amount);

        bool ShowDeleteConfigurationPermissionsConfirmationDialog(int amount);

        bool ShowDeleteRadioPermissionsConfirmationDialog(int amount);

        bool ShowDeleteRmWidePermissionsConfirmationDialog(int amount);

        bool ShowDeleteShareableSetPermissionsConfiramtionDialog(int amount);

        /// <summary>
        /// Unlike the delete confirmations, the two clone confirmations take the record's id string
        /// instead of a count.
        /// </summary>
        bool ShowCloneSACRecordsConfirmationDialog(string deviceId);

        bool ShowCloneTGSARecordsConfirmationDialog(string talkGroupId);

        bool ShowDeleteJobsConfirmationDialog(int amount);

        /// <summary>
        /// ShowSelectRunningRadiosDialog and ShowSelectRadiosDialog take different context types,
        /// so a context built for one does not fit the other.
        /// </summary>
        void ShowSelectRunningRadiosDialog(SelectRunningRadiosContext context);

        void ShowSelectRadiosDialog(SelectRadiosContext context);

        /// <summary>
        /// Asks for the file a grid is exported to (.csv or Excel); null when cancelled.
        /// </summary>
        string ShowSaveFileDialogForGridToFile(string fileName);

        /// <summary>
        /// This is the single-radio-operation progress request. ShowSROErrorMessageDialog,
        /// ShowSRODeviceSelectionConfirmationDialog and ShowSROWriteDeviceConfirmationDialog each
        /// take their own SRO context.
        /// </summary>
        void ShowSROProgressDialog(SROProgressContext context);

        void ShowAddSetsDialog(AddSetsContext context);

        void ShowScheduleJobDialog(ScheduleJobContext context);

        void ShowVAPacksDialog(ShowVAPacksContext context);

        void ShowTemplateVAPacksDialog(ShowTemplateVAPacksContext context);

        void ShowTemplateLanguagePacksDialog(ShowTemplateLanguagePacksContext context);

        void ShowTemplateConversionDialog(TemplateConversionContext context);

        void ShowSetQueryNameForSaveAsDialog(QueryEditorContext context);

        void ShowSelectTemplateDialog(SelectTemplateContext context);

        void ShowSelectSetDialog(SelectSetContext context);

        void ShowSelectMVODialog(SelectMVOContext context);

        void ShowSelectIPProgramSystemDialog(SelectIPProgramSystemContext context);

        void ShowSelectConfigurationDialog(SelectConfigurationContext context);

        /// <summary>
        /// This is the only request here that returns its context type, so the caller should read
        /// the result from the returned object rather than assume it is the one passed in.
        /// </summary>
        SaveTemplateAsContext ShowSaveTemplateAsDialog(SaveTemplateAsContext context);

        void ShowSaveAsConfigurationDialog(SaveAsConfigurationContext context);

        void ShowRelatedSetsDialog(ShowRelatedSetsContext context);

        void ShowRelatedRadiosDialog(ShowRelatedRadiosContext context);

        void ShowRelatedConfigurationsDialog(ShowRelatedConfigurationsContext context);

        void ShowRegisterRadioLicenseDialog(RegisterRadioLicenseContext context);

        void ShowRadioConversionDialog(RadioConversionContext context);

        void ShowPCRDeviceCertificateDialog(ShowPCRDeviceCertificateContext context);

        void ShowMoveQueryDialog(MoveQueryContext context);

        void ShowMoveDeviceDialog(MoveDeviceContext context);

        void ShowLanguagePacksDialog(ShowLanguagePacksContext context);

        void ShowImportLanguagePackDialog(ImportLanguagePackContext context);

        void ShowEditSymmetricKeyDialog(EditSymmetricKeyContext context);

        void ShowEditRASKeyDialog(EditRASKeyContext context);

        void ShowEditPrivacyKeyDialog(EditPrivacyKeyContext context);

        void ShowEditPreSharedKeyDialog(EditPreSharedKeyContext context);

        void ShowEditOTAPKeyDialog(EditOTAPKeyContext context);

        void ShowCopyConfigurationDialog(CopyConfigurationContext context);

        void ShowCopyAndAssignSetDialog(CopyAndAssignSetContext context);

        void ShowChooseSetTypeDialog(AddSetWithWeakTypeContext context);

        void ShowAddTGSARecordDialog(AddTGSARecordContext context);

        void ShowAddShareableSetPermissionsDialog(AddShareableSetPermissionsContext context);

        void ShowAddSACRecordDialog(AddSACRecordContext context);

        void ShowAddRmWidePermissionDialog(AddRmWidePermissionContext context);

        void ShowAddRadioPermissionsDialog(AddRadioPermissionsContext context);

        void ShowAddPreSharedKeyDialog(AddPreSharedKeyContext context);

        void ShowAddOneSetCopiesDialog(AddSetCopiesContext context);

        void ShowAddIPProgramSystemDialog(AddIPProgramSystemContext context);

        void ShowAddConfigurationPermissionsDialog(AddConfigurationPermissionsContext context);

        void NavigateToRadioView();

        /// <summary>
        /// Preview and print take the same PrintViewContext type, so one context can serve both
        /// calls.
        /// </summary>
        void NotifyPrintViewPreview(PrintViewContext context);

        void NotifyPrintView(PrintViewContext context);

        void ShowSetCopyQueryNameDialog(QueryEditorContext context);

        void ShowImportConfigurationDialog(ImportConfigurationContext context);

        void ShowRegistCapacityMaxLicenseDialog(RegisterCapacityMaxLicenseContext context);

        void ShowSROErrorMessageDialog(SROErrorMessageContext context);

        void ShowSRODeviceSelectionConfirmationDialog(SROSelectRadioContext context);

        void ShowSROWriteDeviceConfirmationDialog(SROWriteRadioContext context);

        void ShowSelectGeneralPackageDialog(SelectGeneralPackageContext context);

        void ShowCopySetFromConfigDialog(CopySetsFromConfigurationContext context);

        void ShowSelectSetFromConfigDialog(SelectSetsFromConfigurationContext context);

        /// <summary>
        /// Takes the same SaveAsSetContext as ShowTelePortSaveAsSetDialog.
        /// </summary>
        void ShowConfigurationSaveAsSetDialog(SaveAsSetContext context);

        bool ShowReplaceSetWhenCopySetFromConfirmationDialog();

        bool ShowRemoveShareableSetConfirmationDialog();

        /// <summary>
        /// Tells that the configuration of the given name was saved but not applied to radios.
        /// </summary>
        void ShowSaveConfigWithoutApplyNotificationDialog(string configurationName);

        /// <summary>
        /// The VA, TTS and BS pickers take an initialDirectory, while the template, configuration
        /// and radio pickers below take none. All of them return an array of paths.
        /// </summary>
        string[] ShowOpenFileDialogForImportVAFiles(string initialDirectory);

        string[] ShowOpenFileDialogForImportTTSFiles(string initialDirectory);

        string[] ShowOpenFileDialogForImportBSFiles(string initialDirectory);

        string[] ShowOpenFileDialogForImportTemplates();

        string[] ShowOpenFileDialogForImportConfiguration();

        string[] ShowOpenFileDialogForImportRadios();

        /// <summary>
        /// Brings the given docked pane to the front.
        /// </summary>
        void ShowProgressWindow(DockPanelNames panel);

        void ShowSelectDeviceDialog(SelectDeviceContext context);

        void ShowRadioIdentityDialog(ProgramDeviceContext context);

        void ShowSTAProgressWindow(ProgressContext progressContext);

        /// <summary>
        /// The key-view password requests (add, change, check) each take their own context, apart
        /// from the general PasswordContext used here.
        /// </summary>
        void ShowPasswordDialog(PasswordContext context);

        void ShowAddKeyViewPasswordDialog(AddKeyViewPasswordContext context);

        void ShowChangeKeyViewPasswordDialog(ChangeKeyViewPasswordContext context);

        void ShowCheckKeyViewPasswordDialog(CheckKeyViewPasswordContext context);

        /// <summary>
        /// Unlike ShowConfirmationDialog's two strings, the content of this confirmation comes from
        /// the context. The bool is the answer.
        /// </summary>
        bool ShowCustomizedConfirmationDialog(CustomizedConfirmationContext context);
    }
}
