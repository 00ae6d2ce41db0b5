/*
 * Serves localized strings from the assembly's Resources table for one culture shared by every
 * instance. The culture and LanguageChanged are static, so SetLanguage on any instance, or
 * ChangeCulture, switches every lookup. Either call also raises the event with "Item[]", which
 * makes WPF refresh bindings to the indexer. The instance PropertyChanged event forwards to that
 * static event so XAML can bind to this[key].
 */
using System.Globalization;
using System.Text;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using Bootstrapper.Shared.Services;
using Language = Bootstrapper.Shared.Enums.Language;

namespace BootstrapperApp.LocalizationManager

{
    public class LocalizationManager : INotifyPropertyChanged, ILocalizationService

    {
        /// <summary>
        /// GetString returns null for a key missing from both the chosen culture and the neutral
        /// resources.
        /// </summary>
        private static ResourceManager _resourceManager = new ResourceManager("BootstrapperApp.Resources.Resources", typeof(LocalizationManager).Assembly);
        /// <summary>
        /// Starts as the culture of the thread that first uses the type.
        /// </summary>
        private static CultureInfo _currentCulture = CultureInfo.CurrentCulture;

        public static string GetString(string key)
        {
            return _resourceManager.GetString(key, _currentCulture);
        }

        public static void ChangeCulture(CultureInfo newCulture)
        {
            _currentCulture = newCulture;
            OnLanguageChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => LanguageChanged += value;
            remove => LanguageChanged -= value;
        }

        public static event PropertyChangedEventHandler LanguageChanged;

        private static void OnLanguageChanged()
        {
            LanguageChanged?.Invoke(null, new PropertyChangedEventArgs("Item[]"));
        }

        public string this[string key]
        {
            get
            {
                return GetString(key);
            }
        }

        /// <summary>
        /// Switches every instance to the language's culture.
        /// </summary>
        public void SetLanguage(Language language)
        {
            ChangeCulture(new CultureInfo(GetLanguageCode(language)));
        }

        /// <summary>
        /// Explicit member forwarding to the static lookup, since a static method cannot implement
        /// an instance interface member.
        /// </summary>
        string ILocalizationService.GetString(string resourceId)
        {
            return GetString(resourceId);
        }

        /// <summary>
        /// Zero and one take the singular word, for example "1 minute" and "5 minutes".
        /// </summary>
        public string GetPluralizedMinutes(int minutes)
        {
            // A negative count takes the plural key.
            return $"{minutes} {GetString(minutes is 0 or 1 ? "IDS_MINUTE" : "IDS_MINUTES")}";
        }

        /// <summary>
        /// The enum name is the key, for example Polish gives "pl-PL".
        /// </summary>
        public string GetLanguageCode(Language language)
        {
            return Consts.LanguagesToCodes[language.ToString()];
        }
    }
}
