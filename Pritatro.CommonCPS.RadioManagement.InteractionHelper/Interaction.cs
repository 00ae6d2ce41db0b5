using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;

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
    }
}
