using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Saves whether logs are uploaded to the server. paras[0] is the LogSetting of the settings
    /// dialog or of the log setting window.
    /// </summary>
    internal class UpdateLogSettingCommand : CommandBase
    {
        /// <summary>
        /// Enabled only when the choice differs from the saved setting; a missing or unparsable
        /// saved value counts as off.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (!(paras[0] is LogSetting logSetting))
            {
                return false;
            }

            bool.TryParse(Settings.Default.UploadLogToServer, out bool uploadToServer);
            return logSetting.UploadToServer != uploadToServer;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var logSetting = (LogSetting)paras[0];
            Settings.Default.UploadLogToServer = logSetting.UploadToServer.ToString();
            Settings.Default.Save();
            return true;
        }
    }
}
