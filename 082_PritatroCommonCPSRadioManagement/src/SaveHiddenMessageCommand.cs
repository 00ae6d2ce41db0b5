using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Saves which warning messages are hidden. paras[0] is a SettingsContext, whose dialog shows
    /// both warnings, or a CpsSettingsContext, whose dialog shows only the capacity max one.
    /// </summary>
    internal class SaveHiddenMessageCommand : CommandBase
    {
        /// <summary>
        /// Enabled only when a shown choice differs from the saved one.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras[0] is SettingsContext settingsContext)
            {
                var hiddenMessage = settingsContext.HiddenMessage;
                return hiddenMessage.HiddenCapMaxRegisterWarningMessage != Settings.Default.HiddenWarningMessageCapacityMaxFeatureRegister
                    || hiddenMessage.HiddenWarningMessageTemplateRadios != Settings.Default.HiddenWarningMessageTemplateRadios;
            }

            if (paras[0] is CpsSettingsContext cpsSettingsContext)
            {
                return cpsSettingsContext.HiddenMessage.HiddenCapMaxRegisterWarningMessage != Settings.Default.HiddenWarningMessageCapacityMaxFeatureRegister;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras[0] is SettingsContext settingsContext)
            {
                Settings.Default.HiddenWarningMessageCapacityMaxFeatureRegister = settingsContext.HiddenMessage.HiddenCapMaxRegisterWarningMessage;
                Settings.Default.HiddenWarningMessageTemplateRadios = settingsContext.HiddenMessage.HiddenWarningMessageTemplateRadios;
            }
            else
            {
                Settings.Default.HiddenWarningMessageCapacityMaxFeatureRegister = ((CpsSettingsContext)paras[0]).HiddenMessage.HiddenCapMaxRegisterWarningMessage;
            }

            Settings.Default.Save();
            return true;
        }
    }
}
