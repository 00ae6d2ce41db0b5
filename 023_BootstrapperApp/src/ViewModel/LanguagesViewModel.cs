/*
 * Applies the chosen installer language. Selecting a language replaces the application's merged
 * resource dictionary with that language's XAML and refreshes the next-button text. It then writes
 * the language code and a transform file path into install variables and publishes the Language
 * through the event aggregator so other pages can relocalize. The constructor runs this once with
 * English, so a new instance has already loaded English resources and published English.
 * SetLanguageCommand passes its parameter straight to SetLanguage, which casts it to Language.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows; 
using System.Windows.Input;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using Caliburn.Micro;
using WixToolset.BootstrapperApplicationApi; 
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.ViewModel
{
    public class LanguagesViewModel : BaseViewModel
    {
        private Language _selectedLanguage;
        private readonly IBootstrapperService _bootstrapperService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// A new command is built on every get; its parameter must be a boxed Language, or the cast
        /// in SetLanguage throws.
        /// </summary>
        public ICommand SetLanguageCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(SetLanguage);
            }
        }

        public Language SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;

                OnPropertyChanged(nameof(SelectedLanguage));
            }
        }

        /// <summary>
        /// No work on a language change, since this page is the one that sets the language.
        /// </summary>
        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public LanguagesViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
        {
            PageName = "Languages";
            PageId = PageId.Languages;
            
            _bootstrapperService = bootstrapperService;
            _eventAggregator = eventAggregator;
            
            SetLanguage(Language.English);
        }

        private void SetLanguage(object param)
        {
            SelectedLanguage = (Language)param;
            // Preset to English so a Language value with no case below still loads the English
            // dictionary; SpanishLatinAmerica and Spanish share one file.
            string languageFileName = "/BootstrapperApp;component/Resources/English.xaml";
            switch (SelectedLanguage)
            {
                case Language.English:
                    languageFileName = "/BootstrapperApp;component/Resources/English.xaml";
                    break;
                case Language.Polish:
                    languageFileName = "/BootstrapperApp;component/Resources/Polish.xaml";
                    break;
                case Language.Portuguese:
                    languageFileName = "/BootstrapperApp;component/Resources/Portuguese.xaml";
                    break;
                case Language.Chinese:
                    languageFileName = "/BootstrapperApp;component/Resources/Chinese.xaml";
                    break;
                case Language.Russian:
                    languageFileName = "/BootstrapperApp;component/Resources/Russian.xaml";
                    break;
                case Language.French:
                    languageFileName = "/BootstrapperApp;component/Resources/French.xaml";
                    break;
                case Language.SpanishLatinAmerica:
                    languageFileName = "/BootstrapperApp;component/Resources/Spanish.xaml"; 
                    break;
                case Language.Spanish:
                    languageFileName = "/BootstrapperApp;component/Resources/Spanish.xaml";
                    break;
                case Language.German:
                    languageFileName = "/BootstrapperApp;component/Resources/German.xaml";
                    break;
                case Language.Italian:
                    languageFileName = "/BootstrapperApp;component/Resources/Italian.xaml";
                    break;
                case Language.Turkish:
                    languageFileName = "/BootstrapperApp;component/Resources/Turkish.xaml";
                    break;
                case Language.Ukrainian:
                    languageFileName = "/BootstrapperApp;component/Resources/Ukrainian.xaml";
                    break;
            }

            LoadResourceDictionary(languageFileName);
            
            // Read after the new dictionary is merged, so the lookup by id finds the new
            // language's text.
            NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");
            // Enum.GetName gives null only for a value outside the enum, which falls back to the
            // name English; the name, not the number, is the key into LanguagesToCodes.
            var selectedCultureCode = System.Enum.GetName(typeof(Language), SelectedLanguage) ?? "English";
            // When the name has no entry, languageCode stays null, and null is what goes into
            // SelectedLang.
            Consts.LanguagesToCodes.TryGetValue(selectedCultureCode, out string? languageCode);
            _bootstrapperService.SetInstallVariable("SelectedLang", languageCode);
            SetEngineVariableForToolsLanguage((Language)SelectedLanguage);
            
            // The returned task is not awaited, so SetLanguage can return before the handlers
            // finish.
            _eventAggregator.PublishOnUIThreadAsync(SelectedLanguage);
        }

        private void LoadResourceDictionary(string uriValue)
        {
            // Clearing first leaves exactly one merged dictionary; any other merged dictionary in
            // the application resources is removed as well.
            Application.Current.Resources.MergedDictionaries.Clear();
            
            var resourceStream = Application.GetResourceStream(new System.Uri(uriValue, System.UriKind.RelativeOrAbsolute));
            // XamlReader.LoadAsync parses the stream into its root object, which must be a
            // ResourceDictionary for the cast to succeed.
            var resourceDictionary = (ResourceDictionary)new System.Windows.Markup.XamlReader().LoadAsync(resourceStream.Stream);
            
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }

        private void SetEngineVariableForToolsLanguage(Language language)
        {
            // Maps each language to a relative .mst path stored in SelectedLangForTools; both
            // Spanish variants share one path, and Ukrainian, which has no arm, takes the default,
            // the same path as English.
            string toolsLanguage = language switch
            {
                Language.English => "lang\\1033.mst",
                Language.Polish => "lang\\1045.mst",
                Language.Portuguese => "lang\\1046.mst",
                Language.Chinese => "lang\\2052.mst",
                Language.Russian => "lang\\1049.mst",
                Language.French => "lang\\1036.mst",
                Language.SpanishLatinAmerica => "lang\\1034.mst",
                Language.Spanish => "lang\\1034.mst",
                Language.German => "lang\\1031.mst",
                Language.Italian => "lang\\1040.mst",
                Language.Turkish => "lang\\1055.mst",
                _ => "lang\\1033.mst",
            };
            _bootstrapperService.SetInstallVariable("SelectedLangForTools", toolsLanguage);
        }
    }
}
