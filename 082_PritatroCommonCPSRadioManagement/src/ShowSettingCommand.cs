/*
 * Opens the settings dialog on a context filled from the stored user settings, and reports whether
 * the dialog marked them as saved.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    class ShowSettingCommand : CommandBase
    {
        /// <summary>
        /// Open the settings dialog
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            SettingsContext context = new SettingsContext();
            context.Connection.Address = UserConfig.Settings.ServerAddress;
            context.Connection.Port = UserConfig.Settings.ServerPort;
            context.DealerInfo.Left = UserConfig.Settings.DealerInfoLeft;
            context.DealerInfo.Center = UserConfig.Settings.DealerInfoMiddle;
            context.DealerInfo.Right = UserConfig.Settings.DealerInfoRight;
            bool parsedValue;
            // TryParse yields false for null or unparsable text, so "True" turns upload on and
            // "yes" turns it off.
            bool.TryParse(UserConfig.Settings.UploadLogToServer, out parsedValue);
            context.LogSetting.UploadToServer = parsedValue;
            // The restart option, IsSaved and RuntimeInfo.IsCancelled are reset every time the
            // dialog opens, so no result from an earlier opening carries over.
            context.LogSetting.RestartOption = RestartOptions.DoNotRestart;
            context.HiddenMessage.HiddenCapMaxRegisterWarningMessage = UserConfig.Settings.HiddenWarningMessageCapacityMaxFeatureRegister;
            context.HiddenMessage.HiddenWarningMessageTemplateRadios = UserConfig.Settings.HiddenWarningMessageTemplateRadios;
            context.IsSaved = false;
            RuntimeInfo.IsCancelled = false;
            Interaction.ShowSettingsDialog(context);

            // This is false unless the dialog set IsSaved.
            return context.IsSaved;
        }
    }
}
