/*
 * Holds the state for importing language packs: the full list of ImportedLanguagePack items and
 * the subset chosen from it. Both setters compare by reference and ignore assignment of the same
 * collection. While IsLoading is true they skip RaisePropertyChanged, so a new collection can be
 * put in place without announcing it.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// ImportLanguagePackContext
    /// </summary>
    public class ImportLanguagePackContext : ContextBase
    {
        /// <summary>
        /// Starts null until a caller assigns the list, unlike the selection below.
        /// </summary>
        private ObservableCollection<ImportedLanguagePack> languagePacks;

        /// <summary>
        /// Starts as an empty collection, so reading SelectedLanguagePacks yields null only if null
        /// is assigned.
        /// </summary>
        private ObservableCollection<ImportedLanguagePack> selectedLanguagePacks = new ObservableCollection<ImportedLanguagePack>();

        /// <summary>
        /// All the default Language Packs
        /// </summary>
        public ObservableCollection<ImportedLanguagePack> LanguagePacks
        {
            get
            {
                return languagePacks;
            }

            set
            {
                if (languagePacks != value)
                {
                    languagePacks = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"LanguagePacks");
                    }
                }
            }
        }

        /// <summary>
        /// The selected default Language Packs
        /// </summary>
        public ObservableCollection<ImportedLanguagePack> SelectedLanguagePacks
        {
            get
            {
                return selectedLanguagePacks;
            }

            set
            {
                if (value != selectedLanguagePacks)
                {
                    selectedLanguagePacks = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"SelectedLanguagePacks");
                    }
                }
            }
        }
    }
}
