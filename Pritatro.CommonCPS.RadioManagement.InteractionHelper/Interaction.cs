using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Raises the dialogs' interaction requests as events of the event aggregator.
    /// </summary>
    public class Interaction : IInteraction
    {
        private readonly IEventAggregator _eventAggregator;

        public Interaction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ShowNotificationDialog(string message, string title)
        {
            _eventAggregator.GetEvent<ShowNotificationDialogRequestedEvent>()
                .Publish(new Notification { Content = message, Title = title });
        }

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
            var dialog = new OpenFileDialog { Multiselect = true, InitialDirectory = initialDirectory };
            return dialog.ShowDialog() == true ? dialog.FileNames : null;
        }

        public void ChangeArchiveProtectionButtonState(ArchiveProtectionState state)
        {
            _eventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(state);
        }

        public void ShowArchivePasswordDialog(ArchivePasswordContext context)
        {
            _eventAggregator.GetEvent<ShowArchivePasswordDialogRequestedEvent>().Publish(context);
        }

        public void NotifyOutputPaneItemChanged(KeyValuePair<DockPanelNames, int> item)
        {
            _eventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(item);
        }

        public void ShowCpsProgressDialog(CpsProgressContext progressContext)
        {
            _eventAggregator.GetEvent<ShowCpsProgressViewRequestedEvent>().Publish(progressContext);
        }

        public void DatabaseSpaceWarning(DatabaseSpaceLevel level)
        {
            _eventAggregator.GetEvent<DatabaseSpaceWarningEvent>().Publish(level);
        }

        public void ShowProgressDialog(ProgressContext progressContext)
        {
            _eventAggregator.GetEvent<ShowProgressDialogRequestedEvent>().Publish(progressContext);
        }

        public bool Go(string mainModule)
        {
            // A subscribed view may veto the change; then the active module stays as it was.
            _eventAggregator.GetEvent<NavigateToMainModuleCouldCancelEvent>().Publish(new List<string> { mainModule });
            return RuntimeInfo.ActiveMainModule == mainModule;
        }

        public void ShowSetView()
        {
            Go("Set");
        }

        public void ShowConfigurationEditor(object item)
        {
            _eventAggregator.GetEvent<ShowConfigurationEditorRequestedEvent>().Publish(item);
        }

        public bool FocusOnRadioFeautreField(RfGuiPath path)
        {
            // The editor that handles the request sets Parameter to true once the field is shown.
            _eventAggregator.GetEvent<GoToInvalidItemRequestedEvent>().Publish(path);
            return path.Parameter is bool focused && focused;
        }

        public bool ShowSaveSetConfirmationDialog(SaveSetConfirmationContext context)
        {
            _eventAggregator.GetEvent<ShowSaveSetConfirmationDialogRequestedEvent>().Publish(context);
            return context.IsConfirmed;
        }

        public bool ShowReplaceSetWhenAddConfirmationDialog()
        {
            return ShowConfirmationDialog(Resources.RMC_Confirmation_ReplaceSet, Resources.RMC_Title_CopySet);
        }

        public void ShowRejectedSet_CopySetFrom(ShowRejectedSet_CopySetFrom_Context context)
        {
            _eventAggregator.GetEvent<ShowRejectedSet_CopySetFrom_RequestEvent>().Publish(context);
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
