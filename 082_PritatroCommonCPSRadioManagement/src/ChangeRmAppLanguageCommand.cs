/*
 * Enables and applies a change of display language for either of two settings contexts. CanExecute
 * compares the selected language name with the initial selection and with the native name of the
 * culture that Resources currently uses. Execution turns the selected name into a language code
 * and hands it to the AppLanguage instance for the current PAC identifier to store. It then shows
 * a notification whose text depends on the context type and, for SettingsContext, on
 * RuntimeInfo.RadioCentral.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ChangeRmAppLanguageCommand : CommandBase
    {
        /// <summary>
        /// Code used when the selection matches the main assembly culture, instead of looking it up
        /// through the AppLanguage indexer.
        /// </summary>
        private const string DefaultLanguageCode = "en";

        /// <summary>
        /// The second test keeps the command enabled when the initial selection is out of step with
        /// Resources.Culture, even if the selection has not changed. Parameters of any other type
        /// return false.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras[0] is SettingsContext)
            {
                var language = (paras[0] as SettingsContext).Language;
                return !string.Equals(language.SelectedLanguage, language.InitialLanguageSelection, StringComparison.Ordinal) ||
                !string.Equals(language.InitialLanguageSelection, LanguageAssist.GetCultureNativeName(Resources.Culture), StringComparison.Ordinal);
            }
            else if (paras[0] is CpsSettingsContext)
            {
                var language = (paras[0] as CpsSettingsContext).Language;
                return !string.Equals(language.SelectedLanguage, language.InitialLanguageSelection, StringComparison.Ordinal) ||
                !string.Equals(language.InitialLanguageSelection, LanguageAssist.GetCultureNativeName(Resources.Culture), StringComparison.Ordinal);
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 1)
            {
                if (paras[0] is SettingsContext)
                {
                    var language = (paras[0] as SettingsContext).Language;
                    // Stays empty when the change test below fails, and that empty code is still
                    // passed to SaveAppUserForUpgradeConfig.
                    string languageCode = string.Empty;
                    if (!string.Equals(language.SelectedLanguage, language.InitialLanguageSelection, StringComparison.Ordinal) ||
                        !string.Equals(language.InitialLanguageSelection, LanguageAssist.GetCultureNativeName(Resources.Culture), StringComparison.Ordinal))
                    {
                        CultureInfo mainAssemblyCulture = new CultureInfo(Pritatro.CommonCPS.RadioManagement.CommonBase.AppLanguage.MainAssemblyCulture);
                        string currentLangauge = ChangeRmAppLanguageCommand.DefaultLanguageCode;
                        // This is a substring test: any selected entry containing the main
                        // assembly culture's native name maps to the default code. Every other
                        // entry is resolved through the AppLanguage indexer, keyed by the selected
                        // entry.
                        if (language.SelectedLanguage.Contains(LanguageAssist.GetCultureNativeName(mainAssemblyCulture)))
                        {
                            languageCode = currentLangauge;
                        }
                        else
                        {
                            languageCode = AppLanguage.GetInstance(RuntimeInfo.PACIdentifier)[language.SelectedLanguage];
                        }
                    }
                    // A failure while saving is swallowed, so the notification dialog is shown
                    // regardless.
                    try
                    {
                        AppLanguage.GetInstance(RuntimeInfo.PACIdentifier).SaveAppUserForUpgradeConfig(languageCode);
                    }
                    catch (Exception)
                    {
                    }

                    string languageApplyMessage = RuntimeInfo.RadioCentral ? Resources.RCC_Language_changes_will_go_into : Resources.RMC_Language_changes_will_go_into;
                    InteractionFactory.GetInstance().ShowNotificationDialog(languageApplyMessage, Resources.RMC_Connection_Language);
                }
                else if (paras[0] is CpsSettingsContext)
                {
                    // Unlike the SettingsContext branch, no change test is made here; a code is
                    // always derived and saved.
                    string selectedLanguage = (paras[0] as CpsSettingsContext).Language.SelectedLanguage;
                    string languageCode = selectedLanguage.Contains(LanguageAssist.GetCultureNativeName(new CultureInfo(Pritatro.CommonCPS.RadioManagement.CommonBase.AppLanguage.MainAssemblyCulture))) ?
                        ChangeRmAppLanguageCommand.DefaultLanguageCode :
                        AppLanguage.GetInstance(RuntimeInfo.PACIdentifier)[selectedLanguage];
                    try
                    {
                        AppLanguage.GetInstance(RuntimeInfo.PACIdentifier).SaveAppUserForUpgradeConfig(languageCode);
                    }
                    catch (Exception)
                    {
                    }
                    InteractionFactory.GetInstance().ShowNotificationDialog(Resources.CPS2_Language_Change_Notification, Resources.RMC_Connection_Language);
                }
            }
            return true;
        }
    }
}
