using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using Pritatro.CommonCPS.RadioManagement.UIModels.Common;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Saves the secure key settings of the CPS settings dialog: key visibility, the archive
    /// password reminder and the archive protection feature. paras[0] is the SecureKeySettings.
    /// </summary>
    internal class UpdateSecureKeySettingsCommand : CommandBase
    {
        /// <summary>
        /// Enabled only when one of the values differs from the saved settings.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (!(paras[0] is SecureKeySettings secureKeySettings))
            {
                return false;
            }

            return secureKeySettings.UseSecureKeyVisibility != Settings.Default.UseSecureKeyVisibility
                || secureKeySettings.RemindToUseArchivePassword != Settings.Default.RemindToUseArchivePassword
                || secureKeySettings.ArchiveProtectionFeatureFlagEnabled != Settings.Default.ArchiveProtectionFeatureFlagEnabled;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var secureKeySettings = (SecureKeySettings)paras[0];
            Settings.Default.UseSecureKeyVisibility = secureKeySettings.UseSecureKeyVisibility;
            Settings.Default.RemindToUseArchivePassword = secureKeySettings.RemindToUseArchivePassword;
            Settings.Default.ArchiveProtectionFeatureFlagEnabled = secureKeySettings.ArchiveProtectionFeatureFlagEnabled;
            Settings.Default.Save();
            return true;
        }
    }
}
