/*
 * Builds the list of language display names a user can choose from and picks the one to show
 * first. The constructor creates the collection, fills it from the application language manager,
 * then resolves the default selection; the fill must come after the collection exists. The manager
 * is read as pairs whose key is the display name offered to the user and whose value is the
 * culture name matched against the stored default. The setters for the list and the selection stay
 * silent while IsLoading is set.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Globalization;
    /// <summary>
    /// Define Langauge View-Model, for user select
    /// </summary>
    public class Langauge : UIModelBase
    {
        /// <summary>
        /// Initial Language Selection(from store).
        /// </summary>
        private string initialLanguageSelection;

        /// <summary>
        /// Store supported languages
        /// </summary>
        private ObservableCollection<string> supportedLanguages;

        /// <summary>
        /// Store actived language
        /// </summary>
        private string selectedLanguage;

        /// <summary>
        /// Initializes a new instance of the <see cref="Langauge"/> class.
        /// </summary>
        public Langauge()
            : base()
        {
            this.supportedLanguages = new ObservableCollection<string>();
            PopulateSupportedLanguages();
            InitialDefaultSelectedLanguage();
        }

        /// <summary>
        /// Gets or sets InitialLanguageSelection
        /// </summary>
        public string InitialLanguageSelection
        {
            get
            {
                return this.initialLanguageSelection;
            }

            set
            {
                // Unlike the other setters, this one raises no change notice.
                if (value != this.initialLanguageSelection)
                {
                    this.initialLanguageSelection = value;
                }
            }
        }

        /// <summary>
        /// Gets the language set
        /// </summary>
        public ObservableCollection<string> SupportedLanguages
        {
            get
            {
                return this.supportedLanguages;
            }

            set
            {
                if (this.supportedLanguages != value)
                {
                    this.supportedLanguages = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SupportedLanguages");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the language to be changed
        /// </summary>
        public string SelectedLanguage
        {
            get
            {
                return this.selectedLanguage;
            }

            set
            {
                if (this.selectedLanguage != value)
                {
                    this.selectedLanguage = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SelectedLanguage");
                    }
                }
            }
        }

        /// <summary>
        /// Fill the supported language list
        /// </summary>
        private void PopulateSupportedLanguages()
        {
            AppLanguage mgr = AppLanguage.GetInstance(RuntimeInfo.PACIdentifier);
            CultureInfo mainAssemblyCulture = new CultureInfo(AppLanguage.MainAssemblyCulture);
            // The main assembly's culture always comes first, by its native name, ahead of every
            // manager entry.
            this.SupportedLanguages.Add(LanguageAssist.GetCultureNativeName(mainAssemblyCulture));
            if (mgr.Count > 0)
            {
                foreach (KeyValuePair<string, string> languageKeyValuePair in mgr)
                {
                    // Entries with a null key are skipped, so the list holds only names a user can
                    // pick.
                    if (languageKeyValuePair.Key != null)
                    {
                        this.SupportedLanguages.Add(languageKeyValuePair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Set default selected language
        /// </summary>
        private void InitialDefaultSelectedLanguage()
        {
            AppLanguage mgr = AppLanguage.GetInstance(RuntimeInfo.PACIdentifier);
            // A stored default wins; otherwise the current resource culture name is used.
            if (!string.IsNullOrEmpty(mgr.DefaultRMCLanguage))
            {
                this.initialLanguageSelection = mgr.DefaultRMCLanguage;
            }
            else
            {
                // Names containing es or ar are cut to their first two letters before matching, so
                // es-MX becomes es and ar-SA becomes ar.
                if (Resources.Culture.Name.Contains("es") || Resources.Culture.Name.Contains("ar"))
                {
                    this.initialLanguageSelection = Resources.Culture.Name.Substring(0, 2);
                }
                else
                {
                    this.initialLanguageSelection = Resources.Culture.Name;
                }
            }

            // Looks for the manager entry whose culture value equals the chosen name and selects
            // its display key; the first match wins.
            bool isFoundValue = false;
            foreach (KeyValuePair<string, string> languageKeyValuePair in mgr)
            {
                if (languageKeyValuePair.Value == this.initialLanguageSelection)
                {
                    this.SelectedLanguage = languageKeyValuePair.Key;
                    isFoundValue = true;
                    break;
                }
            }

            // With no match, the selection falls back to the main assembly culture's native name,
            // the first item in SupportedLanguages.
            if (!isFoundValue)
            {
                CultureInfo mainAssemblyCulture = new CultureInfo(AppLanguage.MainAssemblyCulture);
                this.SelectedLanguage = LanguageAssist.GetCultureNativeName(mainAssemblyCulture);
            }

            // From here on InitialLanguageSelection holds a display name, as SelectedLanguage
            // does, not a culture name, so the two can be compared directly.
            this.initialLanguageSelection = this.SelectedLanguage;
        }
    }
}
