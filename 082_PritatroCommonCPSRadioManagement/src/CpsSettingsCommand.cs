/*
 * Fills a new CpsSettingsContext from user configuration and the stored dialog visibilities, then
 * opens the settings dialog with it. Values are copied field by field, the upload flag is parsed
 * from text, and the dialog list is sorted by Operation. IsSaved and RuntimeInfo.IsCancelled are
 * cleared just before the dialog is shown, and the command always returns true.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.ComponentModel;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// cpssettings command
    /// </summary>
    public class CpsSettingsCommand : CpsCommandBase
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="paras">paras</param>
        /// <returns>return results</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            CpsSettingsContext settingsContext = new CpsSettingsContext();
            settingsContext.DealerInfo.Left = UserConfig.Settings.DealerInfoLeft;
            settingsContext.DealerInfo.Center = UserConfig.Settings.DealerInfoMiddle;
            settingsContext.DealerInfo.Right = UserConfig.Settings.DealerInfoRight;
            bool uploadLog = false;
            // bool.TryParse accepts only "true" or "false" in any letter case. Anything else,
            // including null, leaves uploadLog false, so upload stays off unless the setting
            // parses as true.
            bool.TryParse(UserConfig.Settings.UploadLogToServer, out uploadLog);
            settingsContext.LogSetting.UploadToServer = uploadLog;
            // The restart option is not read from configuration, so every opening starts at
            // AskMeNextTimeRestart.
            settingsContext.LogSetting.RestartOption = RestartOptions.AskMeNextTimeRestart;
            settingsContext.SecureKeySettings.UseSecureKeyVisibility = UserConfig.Settings.UseSecureKeyVisibility;
            settingsContext.SecureKeySettings.RemindToUseArchivePassword = UserConfig.Settings.RemindToUseArchivePassword;
            settingsContext.SecureKeySettings.ArchiveProtectionFeatureFlagEnabled = UserConfig.Settings.ArchiveProtectionFeatureFlagEnabled;
            settingsContext.HiddenMessage.HiddenCapMaxRegisterWarningMessage = UserConfig.Settings.HiddenWarningMessageCapacityMaxFeatureRegister;

            var dialogSetting = DialogVisibility.GetDialogVisibilitiesSetting().ToList();
            dialogSetting.Sort((a, b) => a.Operation.CompareTo(b.Operation));
            settingsContext.Dialogs = new BindingList<DialogVisibility>(dialogSetting);

            settingsContext.IsSaved = false;
            RuntimeInfo.IsCancelled = false;
            CpsInternalInstances.Interaction.ShowCpsSettingsDialog(settingsContext);
            return true;
        }
    }
}
