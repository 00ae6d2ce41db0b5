/*
 * Implements IInteraction as one layer between callers and the views that display dialogs. Most
 * methods publish their argument, or a payload built on the spot, as an event of the injected
 * event aggregator, and views subscribed to that event do the showing. Methods that return a value
 * read it back from the same payload object right after Publish. They therefore rely on the
 * subscriber writing its answer during that call, and they return the payload's untouched value
 * when nobody does. File pickers are the exception and open Microsoft.Win32 dialogs directly.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

using System.Globalization;
namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Raises the dialogs' interaction requests as events of the event aggregator.
    /// </summary>
    public partial class Interaction : IInteraction
    {
        /// <summary>
        /// This is the class's only state. All the partial files publish through this one
        /// aggregator, so requests reach only the subscribers registered on the same instance.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// The aggregator is stored without a check. A null argument therefore surfaces as a
        /// NullReferenceException on the first request, not at construction.
        /// </summary>
        public Interaction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ShowNotificationDialog(string message, string title)
        {
            // A fresh Notification carries the message as Content and the caption as Title.
            // Nothing is read back from it.
            _eventAggregator.GetEvent<ShowNotificationDialogRequestedEvent>()
                .Publish(new Notification { Content = message, Title = title });
        }

        /// <summary>
        /// Every delete, replace and clone prompt below ends up here, so a change to how Confirmed
        /// is read changes all of them.
        /// </summary>
        public bool ShowConfirmationDialog(string message, string title)
        {
            // The subscribed dialog sets Confirmed before Publish returns.
            var confirmation = new Confirmation { Content = message, Title = title };
            _eventAggregator.GetEvent<ShowConfirmationDialogRequestedEvent>().Publish(confirmation);
            return confirmation.Confirmed;
        }

        public void ShowSystemAccessKeyQRCodeDialog(ShowSystemAccessKeyQRCodeContext context)
        {
            _eventAggregator.GetEvent<ShowSystemAccessKeyQRCodeDialogRequestedEvent>().Publish(context);
        }

        public string[] ShowOpenFileDialogForImportWOCFiles(string initialDirectory)
        {
            // initialDirectory is forwarded unchanged, so the picker opens there and allows
            // several files.
            return ShowOpenFilesDialog(initialDirectory);
        }

        public void ChangeArchiveProtectionButtonState(ArchiveProtectionState state)
        {
            // Only the new state is published. How the archive protection icon looks for that
            // state is left to the subscriber.
            _eventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(state);
        }

        /// <summary>
        /// The method returns nothing, so any password the user enters can reach the caller only
        /// through the context object.
        /// </summary>
        public void ShowArchivePasswordDialog(ArchivePasswordContext context)
        {
            _eventAggregator.GetEvent<ShowArchivePasswordDialogRequestedEvent>().Publish(context);
        }

        public void NotifyOutputPaneItemChanged(KeyValuePair<DockPanelNames, int> item)
        {
            // The pair names a pane and carries an integer for it. This class passes both through
            // without reading them.
            _eventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(item);
        }

        public void ShowCpsProgressDialog(CpsProgressContext progressContext)
        {
            _eventAggregator.GetEvent<ShowCpsProgressViewRequestedEvent>().Publish(progressContext);
        }

        public void DatabaseSpaceWarning(DatabaseSpaceLevel level)
        {
            // Only the level is sent. What each DatabaseSpaceLevel triggers is left to the
            // subscriber.
            _eventAggregator.GetEvent<DatabaseSpaceWarningEvent>().Publish(level);
        }

        public void ShowProgressDialog(ProgressContext progressContext)
        {
            // The CPS, refresh, SRO and STA progress requests each use their own event, so only
            // the subscriber of this event sees the ProgressContext published here.
            _eventAggregator.GetEvent<ShowProgressDialogRequestedEvent>().Publish(progressContext);
        }

        public bool Go(string mainModule)
        {
            // A subscribed view may veto the change; then the active module stays as it was.
            _eventAggregator.GetEvent<NavigateToMainModuleCouldCancelEvent>().Publish(new List<string> { mainModule });
            // The module name is sent as a one-element list. The result is an ordinal string
            // comparison with the active module, so it is true after a switch and also when the
            // module was already active, and false when the change was vetoed.
            return RuntimeInfo.ActiveMainModule == mainModule;
        }

        public void ShowSetView()
        {
            // The result of Go is discarded, so a vetoed switch to the set view goes unreported to
            // the caller.
            Go("Set");
        }

        public void ShowConfigurationEditor(object item)
        {
            // The item is published as a plain object, so the caller may pass whatever type the
            // editor's subscriber accepts.
            _eventAggregator.GetEvent<ShowConfigurationEditorRequestedEvent>().Publish(item);
        }

        public bool FocusOnRadioFeautreField(RfGuiPath path)
        {
            // The editor that handles the request sets Parameter to true once the field is shown.
            _eventAggregator.GetEvent<GoToInvalidItemRequestedEvent>().Publish(path);
            // The pattern match gives false when Parameter is null, is not a bool, or is false. A
            // bool true is the only case that reports success.
            return path.Parameter is bool focused && focused;
        }

        public bool ShowSaveSetConfirmationDialog(SaveSetConfirmationContext context)
        {
            _eventAggregator.GetEvent<ShowSaveSetConfirmationDialogRequestedEvent>().Publish(context);
            // IsConfirmed is read as it stands after Publish, so the caller's initial value is
            // returned if the subscriber never sets it.
            return context.IsConfirmed;
        }

        public bool ShowReplaceSetWhenAddConfirmationDialog()
        {
            // The add, assign and copy-from variants show the same message. Only the title tells
            // the user which operation would replace the set.
            return ShowConfirmationDialog(Resources.RMC_Confirmation_ReplaceSet, Resources.RMC_Title_CopySet);
        }

        public void ShowRejectedSet_CopySetFrom(ShowRejectedSet_CopySetFrom_Context context)
        {
            _eventAggregator.GetEvent<ShowRejectedSet_CopySetFrom_RequestEvent>().Publish(context);
        }

        public void ShowFillOperationWarningDialog(FillOperationWarningContext context)
        {
            _eventAggregator.GetEvent<ShowFillOperationWarningDialogRequestEvent>().Publish(context);
        }

        public void ShowWaitingIndicator()
        {
            // The waiting indicator amounts to disabling the main view. In this class only
            // HideWaitingIndicator publishes the matching enable event, so each call needs a
            // paired hide.
            _eventAggregator.GetEvent<DisableMainViewEvent>().Publish(null);
        }

        public void HideWaitingIndicator()
        {
            _eventAggregator.GetEvent<EnableMainViewEvent>().Publish(null);
        }

        public string ShowOpenFileDialogForImportFromCSV(bool isEmbeddedSet)
        {
            // Grids and embedded sets (isEmbeddedSet) both read CSV files, so the dialog is the same.
            var dialog = new OpenFileDialog { Filter = Resources.RMC_Filter_CSV };
            // The picker allows a single selection, so FileName is returned. Both false and null
            // from ShowDialog give null.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        public RMDataGridInfo GetDataGridInfoForRadios()
        {
            // Result keeps the type's default, null, unless a subscriber fills it during Publish.
            // The SAC, TGSA, permission and PCR system grid methods below use the same pattern.
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForRadiosRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public RMDataGridInfo GetDataGridInfoForSAC()
        {
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForSACRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public RMDataGridInfo GetDataGridInfoForTGSA()
        {
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForTGSARequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public void ShowSetQueryNameDialog(QueryEditorContext context)
        {
            _eventAggregator.GetEvent<ShowSetQueryNameDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectSetsDialog(AssignSetsContext context)
        {
            _eventAggregator.GetEvent<ShowAssignSetsDialogRequestedEvent>().Publish(context);
        }

        public bool ShowReplaceSetWhenAssignConfirmationDialog()
        {
            // This differs from the add-set replace prompt only in its title.
            return ShowConfirmationDialog(Resources.RMC_Confirmation_ReplaceSet, Resources.RMC_Title_AssignSets);
        }

        public bool ShowSaveTempConfigurationDialog(SaveTempConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowSaveTempConfigurationDialogRequestedEvent>().Publish(context);
            // Only an executed cancel command counts as refusal. A dialog that closes without
            // running cancel therefore returns true.
            return !context.CancelCommandExecuted;
        }

        public void ShowGenerateQRCodeDialog(GenerateQRCodeContext context)
        {
            _eventAggregator.GetEvent<ShowGenerateQRCodeRequestEvent>().Publish(context);
        }

        public void ShowCopyPasteWarningViewDialog(CopyPasteWarningContext context)
        {
            _eventAggregator.GetEvent<ShowCopyPasteWarningDialogRequestedEvent>().Publish(context);
        }

        public void ShowApplyTemplatetoRelatedRadiosDialog(ApplyTemplatetoRelatedRadiosContext context)
        {
            _eventAggregator.GetEvent<ShowApplyTemplatetoRelatedRadiosDialogRequestedEvent>().Publish(context);
        }

        public void ShowModifyCodeplugPasswordDialog(ModifyCodeplugPasswordContext context)
        {
            _eventAggregator.GetEvent<ShowModifyCodeplugPasswordRequestedEvent>().Publish(context);
        }

        public void ShowAddRadioDialog(AddRadioContext context)
        {
            _eventAggregator.GetEvent<ShowAddRadioDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectPCRLanguagePackDialog(SelectPCRLanguagePackContext context)
        {
            _eventAggregator.GetEvent<ShowSelectPCRLanguagePackRequstedEvent>().Publish(context);
        }

        public void ShowAddConfigurationDialog(AddConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowAddConfigurationDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectFirmwareDialog(SelectFirmwareContext context)
        {
            _eventAggregator.GetEvent<ShowSelectFirmwareDialogRequestedEvent>().Publish(context);
        }

        public void ShowAboutDialog()
        {
            _eventAggregator.GetEvent<ShowAboutDialogRequestedEvent>().Publish(null);
        }

        /// <summary>
        /// This is a separate about request from ShowAboutDialog, on its own event and likewise
        /// with a null payload.
        /// </summary>
        public void ShowCpsAboutDialog()
        {
            _eventAggregator.GetEvent<ShowCpsAboutViewRequestedEvent>().Publish(null);
        }

        public void ShowCpsSettingsDialog(CpsSettingsContext context)
        {
            _eventAggregator.GetEvent<ShowCpsSettingsViewRequestedEvent>().Publish(context);
        }

        public void ShowRefreshProgressDialog(ProgressContext progressContext)
        {
            _eventAggregator.GetEvent<ShowRefreshProgressDialogRequestedEvent>().Publish(progressContext);
        }

        public void ShowChooseQueryTypeDialog(QueryEditorContext context)
        {
            _eventAggregator.GetEvent<ShowChooseQueryTypeDialogRequestEvent>().Publish(context);
        }

        public void ShowQueryEditor(QueryEditorContext context)
        {
            _eventAggregator.GetEvent<ShowQueryEditorRequestedEvent>().Publish(context);
        }

        public void NotifyOutputPaneBackgroundWork(KeyValuePair<DockPanelNames, OutputPaneBackgroundWorkStatus> item)
        {
            _eventAggregator.GetEvent<OutputPaneBackgroundWorkEvent>().Publish(item);
        }

        public void ShowEditConfigurableButtonsPanelWindow()
        {
            _eventAggregator.GetEvent<ShowEditConfigurableButtonsPanelWindowRequestedEvent>().Publish(null);
        }

        public void ShowSetReferenceDialog(ShowSetReferenceContext context)
        {
            _eventAggregator.GetEvent<ShowSetReferenceDialogRequestedEvent>().Publish(context);
        }

        public RMDataGridInfo GetDataGridInfoForConfigurationPermissions()
        {
            // The grid's view fills Result before Publish returns.
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForConfigurationPermissionsRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public RMDataGridInfo GetDataGridInfoForRadioPermissions()
        {
            // The grid's view fills Result before Publish returns.
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForRadioPermissionsRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public RMDataGridInfo GetDataGridInfoForShareableSetPermissions()
        {
            // The grid's view fills Result before Publish returns.
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridInfoForShareableSetPermissionsRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public RMDataGridInfo GetDataGridInfoForPCRSystem()
        {
            // The grid's view fills Result before Publish returns.
            var payload = new ResultPayload<RMDataGridInfo>();
            _eventAggregator.GetEvent<GetDataGridForPCRSystemRequestedEvent>().Publish(payload);
            return payload.Result;
        }

        public bool ShowDeleteRadiosConfirmationDialog(int amount)
        {
            // The count is formatted into the localized message with the current culture. For
            // example, amount 3 puts "3" in the message's placeholder. The result is the yes or no
            // returned by ShowConfirmationDialog.
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteRadios_With_Amount, amount), Resources.RMC_Title_DeleteRadios);
        }

        public bool ShowDeleteConfigConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteConfigurations_With_Amount, amount), Resources.RMC_Title_DeleteConfigurations);
        }

        public bool ShowDeleteIPProgramSystemsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteIPProgramSystems_With_Amount, amount), Resources.RMC_Title_DeleteIPProgramSystems);
        }

        public bool ShowDeleteKeysConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteKeys_With_Amount, amount), Resources.RMC_Title_DeleteKeys);
        }

        public bool ShowDeletePackagesConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeletePackages_With_Amount, amount), Resources.RMC_Title_DeletePackages);
        }

        public bool ShowDeleteQueryConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteQueries_With_Amount, amount), Resources.RMC_Title_DeleteQueries);
        }

        public bool ShowDeleteSACRecordsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteSACRecords_With_Amount, amount), Resources.RMC_Title_DeleteSACRecords);
        }

        public bool ShowDeleteTGSARecordsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteTGSARecords_With_Amount, amount), Resources.RMC_Title_DeleteTGSARecords);
        }

        public bool ShowDeleteTemplatesConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteTemplates_With_Amount, amount), Resources.RMC_Title_DeleteTemplates);
        }

        public bool ShowDeleteTelePortSetsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteSets_With_Amount, amount), Resources.RMC_Title_DeleteSets);
        }

        public bool ShowDeleteConfigurationPermissionsConfirmationDialog(int amount)
        {
            // The configuration, radio, RM-wide and shareable-set permission deletions share one
            // message and one title. The dialog therefore shows only the count, not which kind of
            // permission is being removed.
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteCommonPermissions_With_Amount, amount), Resources.RMC_Title_DeleteCommonPermissions);
        }

        public bool ShowDeleteRadioPermissionsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteCommonPermissions_With_Amount, amount), Resources.RMC_Title_DeleteCommonPermissions);
        }

        public bool ShowDeleteRmWidePermissionsConfirmationDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteCommonPermissions_With_Amount, amount), Resources.RMC_Title_DeleteCommonPermissions);
        }

        public bool ShowDeleteShareableSetPermissionsConfiramtionDialog(int amount)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_DeleteCommonPermissions_With_Amount, amount), Resources.RMC_Title_DeleteCommonPermissions);
        }

        public bool ShowCloneSACRecordsConfirmationDialog(string deviceId)
        {
            // Here the placeholder takes the device ID text rather than a count. The TGSA clone
            // prompt below does the same with the talk group ID.
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_CloneSACRecords, deviceId), Resources.RMC_Title_CloneSACRecords);
        }

        public bool ShowCloneTGSARecordsConfirmationDialog(string talkGroupId)
        {
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.RMC_Confirmation_CloneTGSARecords, talkGroupId), Resources.RMC_Title_CloneTGSARecords);
        }

        public bool ShowDeleteJobsConfirmationDialog(int amount)
        {
            // Unlike the other delete prompts, this uses the Confirm_DeleteJob and DeleteJob
            // resources rather than RMC-prefixed ones.
            return ShowConfirmationDialog(string.Format(CultureInfo.CurrentCulture, Resources.Confirm_DeleteJob_With_Amount, amount), Resources.DeleteJob);
        }

        public void ShowSelectRunningRadiosDialog(SelectRunningRadiosContext context)
        {
            _eventAggregator.GetEvent<ShowSelectRunningRadiosRequestedEvent>().Publish(context);
        }

        public void ShowSelectRadiosDialog(SelectRadiosContext context)
        {
            _eventAggregator.GetEvent<ShowSelectRadiosDialogRequestedEvent>().Publish(context);
        }

        public string ShowSaveFileDialogForGridToFile(string fileName)
        {
            // This is the only save prompt in this class that passes a filter, so the CSV export
            // dialog gets the filter from ExportFile_Filter_WithCSV while the other exports
            // publish null.
            return ShowSaveFileDialog(fileName, Resources.RMC_Action_Export_GridToFile, Resources.ExportFile_Filter_WithCSV);
        }

        public void ShowSROProgressDialog(SROProgressContext context)
        {
            _eventAggregator.GetEvent<ShowSROProgressDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddSetsDialog(AddSetsContext context)
        {
            _eventAggregator.GetEvent<ShowAddSetsDialogRequestedEvent>().Publish(context);
        }

        public void ShowScheduleJobDialog(ScheduleJobContext context)
        {
            _eventAggregator.GetEvent<ShowScheduleJobDialogRequestedEvent>().Publish(context);
        }

        public void ShowVAPacksDialog(ShowVAPacksContext context)
        {
            _eventAggregator.GetEvent<ShowVAPacksDialogRequestedEvent>().Publish(context);
        }

        public void ShowTemplateVAPacksDialog(ShowTemplateVAPacksContext context)
        {
            _eventAggregator.GetEvent<ShowTemplateVAPacksDialogRequestedEvent>().Publish(context);
        }

        public void ShowTemplateLanguagePacksDialog(ShowTemplateLanguagePacksContext context)
        {
            _eventAggregator.GetEvent<ShowTemplateLanguagePacksDialogRequestedEvent>().Publish(context);
        }

        public void ShowTemplateConversionDialog(TemplateConversionContext context)
        {
            _eventAggregator.GetEvent<ShowTemplateConversionDialogRequestedEvent>().Publish(context);
        }

        public void ShowSetQueryNameForSaveAsDialog(QueryEditorContext context)
        {
            _eventAggregator.GetEvent<ShowSetQueryNameForSaveAsDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectTemplateDialog(SelectTemplateContext context)
        {
            _eventAggregator.GetEvent<ShowSelectTemplateDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectSetDialog(SelectSetContext context)
        {
            _eventAggregator.GetEvent<ShowSelectSetDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectMVODialog(SelectMVOContext context)
        {
            _eventAggregator.GetEvent<ShowSelectMVODialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectIPProgramSystemDialog(SelectIPProgramSystemContext context)
        {
            _eventAggregator.GetEvent<ShowSelectIPProgramSystemDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectConfigurationDialog(SelectConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowSelectConfigurationDialogRequestedEvent>().Publish(context);
        }

        public SaveTemplateAsContext ShowSaveTemplateAsDialog(SaveTemplateAsContext context)
        {
            _eventAggregator.GetEvent<ShowSaveTemplateAsDialogRequestedEvent>().Publish(context);
            // The same instance that was passed in is returned, so the caller sees the
            // subscriber's changes through either reference.
            return context;
        }

        public void ShowSaveAsConfigurationDialog(SaveAsConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowSaveAsConfigurationDialogRequestedEvent>().Publish(context);
        }

        public void ShowRelatedSetsDialog(ShowRelatedSetsContext context)
        {
            _eventAggregator.GetEvent<ShowRelatedSetsDialogRequestedEvent>().Publish(context);
        }

        public void ShowRelatedRadiosDialog(ShowRelatedRadiosContext context)
        {
            _eventAggregator.GetEvent<ShowRelatedRadiosDialogRequstedEvent>().Publish(context);
        }

        public void ShowRelatedConfigurationsDialog(ShowRelatedConfigurationsContext context)
        {
            _eventAggregator.GetEvent<ShowRelatedConfigurationsDialogRequestedEvent>().Publish(context);
        }

        public void ShowRegisterRadioLicenseDialog(RegisterRadioLicenseContext context)
        {
            _eventAggregator.GetEvent<ShowRegisterRadioLicenseDialogRequestedEvent>().Publish(context);
        }

        public void ShowRadioConversionDialog(RadioConversionContext context)
        {
            _eventAggregator.GetEvent<ShowRadioConversionDialogRequestedEvent>().Publish(context);
        }

        public void ShowPCRDeviceCertificateDialog(ShowPCRDeviceCertificateContext context)
        {
            _eventAggregator.GetEvent<ShowPCRDeviceCertificateDialogRequestedEvent>().Publish(context);
        }

        public void ShowMoveQueryDialog(MoveQueryContext context)
        {
            _eventAggregator.GetEvent<ShowMoveQueryDialogRequestedEvent>().Publish(context);
        }

        public void ShowMoveDeviceDialog(MoveDeviceContext context)
        {
            _eventAggregator.GetEvent<ShowMoveDeviceDialogRequestedEvent>().Publish(context);
        }

        public void ShowLanguagePacksDialog(ShowLanguagePacksContext context)
        {
            _eventAggregator.GetEvent<ShowLanguagePacksDialogRequestedEvent>().Publish(context);
        }

        public void ShowImportLanguagePackDialog(ImportLanguagePackContext context)
        {
            _eventAggregator.GetEvent<ShowImportLanguagePackDialogRequestedEvent>().Publish(context);
        }

        public void ShowEditSymmetricKeyDialog(EditSymmetricKeyContext context)
        {
            _eventAggregator.GetEvent<ShowEditSymmetricKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowEditRASKeyDialog(EditRASKeyContext context)
        {
            _eventAggregator.GetEvent<ShowEditRASKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowEditPrivacyKeyDialog(EditPrivacyKeyContext context)
        {
            _eventAggregator.GetEvent<ShowEditPrivacyKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowEditPreSharedKeyDialog(EditPreSharedKeyContext context)
        {
            _eventAggregator.GetEvent<ShowEditPreSharedKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowEditOTAPKeyDialog(EditOTAPKeyContext context)
        {
            _eventAggregator.GetEvent<ShowEditOTAPKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowCopyConfigurationDialog(CopyConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowCopyConfigurationDialogRequestedEvent>().Publish(context);
        }

        public void ShowCopyAndAssignSetDialog(CopyAndAssignSetContext context)
        {
            _eventAggregator.GetEvent<ShowCopyAndAssignSetDialogRequestedEvent>().Publish(context);
        }

        public void ShowChooseSetTypeDialog(AddSetWithWeakTypeContext context)
        {
            _eventAggregator.GetEvent<ShowChooseSetTypeDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddTGSARecordDialog(AddTGSARecordContext context)
        {
            _eventAggregator.GetEvent<ShowAddTGSARecordDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddShareableSetPermissionsDialog(AddShareableSetPermissionsContext context)
        {
            _eventAggregator.GetEvent<ShowAddShareableSetPermissionsDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddSACRecordDialog(AddSACRecordContext context)
        {
            _eventAggregator.GetEvent<ShowAddSACRecordDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddRmWidePermissionDialog(AddRmWidePermissionContext context)
        {
            _eventAggregator.GetEvent<ShowAddRmWidePermissionDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddRadioPermissionsDialog(AddRadioPermissionsContext context)
        {
            _eventAggregator.GetEvent<ShowAddRadioPermissionsDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddPreSharedKeyDialog(AddPreSharedKeyContext context)
        {
            _eventAggregator.GetEvent<ShowAddPreSharedKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddOneSetCopiesDialog(AddSetCopiesContext context)
        {
            _eventAggregator.GetEvent<ShowAddOneSetCopiesDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddIPProgramSystemDialog(AddIPProgramSystemContext context)
        {
            _eventAggregator.GetEvent<ShowAddIPProgramSystemDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddConfigurationPermissionsDialog(AddConfigurationPermissionsContext context)
        {
            _eventAggregator.GetEvent<ShowAddConfigurationPermissionsDialogRequestedEvent>().Publish(context);
        }

        public void NavigateToRadioView()
        {
            // The request carries no data; the handler switches to the radio view.
            _eventAggregator.GetEvent<GoToRadioViewRequestedEvent>().Publish(null);
        }

        public void NotifyPrintViewPreview(PrintViewContext context)
        {
            // Preview and printing publish different events with the same PrintViewContext type,
            // so one context can serve both requests.
            _eventAggregator.GetEvent<PrintViewPreviewRequestedEvent>().Publish(context);
        }

        public void NotifyPrintView(PrintViewContext context)
        {
            _eventAggregator.GetEvent<PrintViewRequestedEvent>().Publish(context);
        }

        public void ShowSetCopyQueryNameDialog(QueryEditorContext context)
        {
            // QueryEditorContext also drives the name, save-as, query-type and editor requests.
            // The event alone decides which dialog appears.
            _eventAggregator.GetEvent<ShowCopyQueryDialogRequestedEvent>().Publish(context);
        }

        public void ShowImportConfigurationDialog(ImportConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowImportConfigurationsDialogRequestedEvent>().Publish(context);
        }

        public void ShowRegistCapacityMaxLicenseDialog(RegisterCapacityMaxLicenseContext context)
        {
            _eventAggregator.GetEvent<ShowRegistRCMLicenseDialogRequestedEvent>().Publish(context);
        }

        public void ShowSROErrorMessageDialog(SROErrorMessageContext context)
        {
            _eventAggregator.GetEvent<ShowSROErrorMessageRequestedEvent>().Publish(context);
        }

        public void ShowSRODeviceSelectionConfirmationDialog(SROSelectRadioContext context)
        {
            _eventAggregator.GetEvent<ShowSROSelectDeviceDialogRequestedEvent>().Publish(context);
        }

        public void ShowSROWriteDeviceConfirmationDialog(SROWriteRadioContext context)
        {
            _eventAggregator.GetEvent<ShowSROWriteDeviceDialogRequestedEvent>().Publish(context);
        }

        public void ShowSelectGeneralPackageDialog(SelectGeneralPackageContext context)
        {
            _eventAggregator.GetEvent<ShowSelectGeneralPackageRequestedEvent>().Publish(context);
        }

        public void ShowCopySetFromConfigDialog(CopySetsFromConfigurationContext context)
        {
            // Both this method and the next select sets from a configuration, but they publish
            // different events: this one for copying sets, the next for TGSA selection.
            _eventAggregator.GetEvent<ShowSelectSetsForCopySetsFromDialogRequestEvent>().Publish(context);
        }

        public void ShowSelectSetFromConfigDialog(SelectSetsFromConfigurationContext context)
        {
            _eventAggregator.GetEvent<ShowSelectSetsForTGSAFromDialogRequestEvent>().Publish(context);
        }

        public void ShowConfigurationSaveAsSetDialog(SaveAsSetContext context)
        {
            // ShowTelePortSaveAsSetDialog takes the same SaveAsSetContext type but publishes a
            // different event, so the two are handled separately.
            _eventAggregator.GetEvent<ShowSaveAsSetDialogRequestedEvent>().Publish(context);
        }

        public bool ShowReplaceSetWhenCopySetFromConfirmationDialog()
        {
            return ShowConfirmationDialog(Resources.RMC_Confirmation_ReplaceSet, Resources.RMC_Title_CopySetFromConfig);
        }

        public bool ShowRemoveShareableSetConfirmationDialog()
        {
            // Unlike the replace prompts, this one pairs a message about removing a non-shareable
            // set with its own title.
            return ShowConfirmationDialog(Resources.RMC_Remove_NonShareableSetConfirmation, Resources.RMC_Title_RemoveSetConfiguration);
        }

        public void ShowSaveConfigWithoutApplyNotificationDialog(string configurationName)
        {
            // No culture is passed, so string.Format uses the current culture, which gives the
            // same result as the explicit CurrentCulture used by the delete prompts.
            ShowNotificationDialog(string.Format(Resources.RMC_Information_SaveAsConfigurationWithoutApply, configurationName),
                Resources.RMC_Title_SaveAsConfiguration);
        }

        public string[] ShowOpenFileDialogForImportVAFiles(string initialDirectory)
        {
            // The VA, TTS, BS and WOC imports share one picker and differ only in the
            // initialDirectory the caller passes.
            return ShowOpenFilesDialog(initialDirectory);
        }

        public string[] ShowOpenFileDialogForImportTTSFiles(string initialDirectory)
        {
            return ShowOpenFilesDialog(initialDirectory);
        }

        public string[] ShowOpenFileDialogForImportBSFiles(string initialDirectory)
        {
            return ShowOpenFilesDialog(initialDirectory);
        }

        public string[] ShowOpenFileDialogForImportTemplates()
        {
            // The template, configuration and radio imports pass an empty initialDirectory instead
            // of a caller-chosen folder.
            return ShowOpenFilesDialog(string.Empty);
        }

        public string[] ShowOpenFileDialogForImportConfiguration()
        {
            return ShowOpenFilesDialog(string.Empty);
        }

        public string[] ShowOpenFileDialogForImportRadios()
        {
            return ShowOpenFilesDialog(string.Empty);
        }

        /// <summary>
        /// Lets the user pick files; null when the dialog was cancelled.
        /// </summary>
        private static string[] ShowOpenFilesDialog(string initialDirectory)
        {
            // The method is static because it uses no instance state. Multiselect lets FileNames
            // hold every chosen file, and false or null from ShowDialog yields null.
            var dialog = new OpenFileDialog { Multiselect = true, InitialDirectory = initialDirectory };
            return dialog.ShowDialog() == true ? dialog.FileNames : null;
        }

        public void ShowProgressWindow(DockPanelNames panel)
        {
            // This activates whichever docked pane is passed, not only a progress pane.
            _eventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(panel);
        }

        public void ShowSelectDeviceDialog(SelectDeviceContext context)
        {
            _eventAggregator.GetEvent<ShowSelectDeviceDialogRequestedEvent>().Publish(context);
        }

        public void ShowRadioIdentityDialog(ProgramDeviceContext context)
        {
            _eventAggregator.GetEvent<ShowRadioIdentityRequestEvent>().Publish(context);
        }

        public void ShowSTAProgressWindow(ProgressContext progressContext)
        {
            _eventAggregator.GetEvent<Events.ShowSTAProgressWindow>().Publish(progressContext);
        }

        public void ShowPasswordDialog(PasswordContext context)
        {
            _eventAggregator.GetEvent<ShowPasswordDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddKeyViewPasswordDialog(AddKeyViewPasswordContext context)
        {
            _eventAggregator.GetEvent<ShowAddKeyViewPasswordDialogRequestedEvent>().Publish(context);
        }

        public void ShowChangeKeyViewPasswordDialog(ChangeKeyViewPasswordContext context)
        {
            _eventAggregator.GetEvent<ShowChangeKeyViewPasswordDialogRequestedEvent>().Publish(context);
        }

        public void ShowCheckKeyViewPasswordDialog(CheckKeyViewPasswordContext context)
        {
            _eventAggregator.GetEvent<ShowCheckKeyViewPasswordDialogRequestedEvent>().Publish(context);
        }

        public bool ShowCustomizedConfirmationDialog(CustomizedConfirmationContext context)
        {
            // The subscribed dialog sets Confirmed before Publish returns.
            _eventAggregator.GetEvent<ShowCustomizedConfirmationDialogRequestedEvent>().Publish(context);
            return context.Confirmed;
        }
    }
}
