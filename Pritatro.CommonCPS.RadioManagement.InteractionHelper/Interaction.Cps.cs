/*
 * Opens the archive, firmware, key, pre-shared key, settings, log and report dialogs of the
 * device-programming area. Archive files are chosen through Microsoft.Win32 file dialogs opened
 * directly, and the general package import goes through the shared multi-select picker. The
 * remaining dialogs are requested by publishing their context on the shared event aggregator, so a
 * subscribed view shows them. ShowValidatingLicenseAndFwDialog reads its answer back from the
 * context after publishing, so its result depends on the subscriber writing that context during
 * Publish.
 */
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        /// <summary>
        /// Lets the user pick one archive; null when the dialog was cancelled.
        /// </summary>
        public string[] ShowOpenFileDialogForOpenArchive()
        {
            var dialog = new OpenFileDialog { Filter = Resources.CPS2_Filter_CTB_PBA_XCTB };
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel. Multiselect is left off, so FileNames holds only the single chosen
            // path.
            return dialog.ShowDialog() == true ? dialog.FileNames : null;
        }

        /// <summary>
        /// Lets the user pick where to save the archive; null when the dialog was cancelled.
        /// </summary>
        public string[] ShowSaveAsFileDialogForSaveArchive(string fileName)
        {
            var dialog = new SaveFileDialog { FileName = fileName, Filter = Resources.CPS2_Filter_XCTB };
            // Uses the same cancel rule as the open dialog. fileName only prefills the name box,
            // and FileNames returns the one path the user confirmed, which may differ from it.
            return dialog.ShowDialog() == true ? dialog.FileNames : null;
        }

        public bool ShowValidatingLicenseAndFwDialog(ValidatingLicenseAndFwContext context)
        {
            // The subscribed dialog sets IsConfirmed before Publish returns.
            _eventAggregator.GetEvent<ShowValidatingLicenseAndFwDialogRequestedEvent>().Publish(context);
            // If the subscriber never sets IsConfirmed, the value the context already held comes
            // back, so a reused context can carry over an earlier answer.
            return context.IsConfirmed;
        }

        public void ShowUpdateDeviceDialog(UpdateDeviceContext context)
        {
            _eventAggregator.GetEvent<ShowUpdateDeviceDialogRequestedEvent>().Publish(context);
        }

        public void ShowResetIdentifiersDialog(ResetIdentifiersContext context)
        {
            _eventAggregator.GetEvent<ShowResetIdentifiersDialogRequestedEvent>().Publish(context);
        }

        public void ShowImportPCRFirmwaresDialog(ImportPCRFirmwaresContext context)
        {
            _eventAggregator.GetEvent<ShowImportPCRFirmwaresDialogRequestedEvent>().Publish(context);
        }

        public string[] ShowOpenFileDialogForImportGeneralPackageFiles()
        {
            // Reuses the shared multi-select picker, so several package files can come back, or
            // null when the user cancels.
            return ShowOpenFilesDialog(string.Empty);
        }

        public void ShowAddPrivacyKeyDialog(AddPrivacyKeyContext context)
        {
            _eventAggregator.GetEvent<ShowAddPrivacyKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddOTAPKeyDialog(AddOTAPKeyContext context)
        {
            _eventAggregator.GetEvent<ShowAddOTAPKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddRASKeyDialog(AddRASKeyContext context)
        {
            _eventAggregator.GetEvent<ShowAddRASKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowAddSymmetricKeyDialog(AddSymmetricKeyContext context)
        {
            _eventAggregator.GetEvent<ShowAddSymmetricKeyDialogRequestedEvent>().Publish(context);
        }

        public void ShowCpsPreSharedKeysDialog()
        {
            // The payload is null because the pre-shared key list needs no input from the caller,
            // so subscribers of this event have to accept a null payload.
            _eventAggregator.GetEvent<ShowCpsPreSharedKeysRequestedEvent>().Publish(null);
        }

        public void ShowCpsSelectPreSharedKeyDialog(CpsSelectPreSharedKeyContext context)
        {
            _eventAggregator.GetEvent<ShowSelectCpsPreSharedKeyRequestedEvent>().Publish(context);
        }

        public void ShowSettingsDialog(SettingsContext context)
        {
            _eventAggregator.GetEvent<ShowSettingsDialogRequestedEvent>().Publish(context);
        }

        public void ShowUpdateLogSettingRequestedEvent(LogSetting logSetting)
        {
            // This only broadcasts the new log setting to subscribers. Nothing is read back, so
            // the caller gets no sign of whether the setting was applied.
            _eventAggregator.GetEvent<ShowUpdateLogSettingRequestedEvent>().Publish(logSetting);
        }

        public void ShowCpsReportsWindow(CpsReportsContext context)
        {
            _eventAggregator.GetEvent<ShowCpsReportsWindowRequestedEvent>().Publish(context);
        }
    }
}
