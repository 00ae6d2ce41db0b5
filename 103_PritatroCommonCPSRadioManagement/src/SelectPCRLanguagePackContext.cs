using System.Collections.ObjectModel;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context model for language pack selection in PCR mode
    /// </summary>
    public class SelectPCRLanguagePackContext : ApplyTemplatetoRelatedRadiosContext
    {
        /// <summary>
        /// The operation is fixed here so shared template logic treats this context as the PCR
        /// language pack selection.
        /// </summary>
        public SelectPCRLanguagePackContext()
        {        
            ContextOperation = Operation.SelectLanguagePackforPCR;
        }

        #region Properties

        /// <summary>
        /// Language packs that un-selected by user
        /// </summary>
        public ObservableCollection<LanguagePack> LanguagePacks
        {
            get
            {
                // Starts null until a caller assigns it. Packs listed here are the ones the user
                // has not picked.
                return this._languagePacks;
            }
            set
            {
                // Only a different instance raises a notification. Moving packs within the same
                // collection relies on its own change events.
                if (value != this._languagePacks)
                {
                    this._languagePacks = value;
                    RaisePropertyChanged("LanguagePacks");
                }
            }
        }

        /// <summary>
        /// Language packs that selected by user
        /// </summary>
        public ObservableCollection<LanguagePack> SelectedLanguagePacks
        {
            get
            {
                // Starts null until a caller assigns it, like LanguagePacks.
                return this._selectedLanguagePacks;
            }

            set
            {
                if (value != this._selectedLanguagePacks)
                {
                    this._selectedLanguagePacks = value;
                    RaisePropertyChanged("SelectedLanguagePacks");
                }
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Language packs that un-selected by user
        /// </summary>
        private ObservableCollection<LanguagePack> _languagePacks;

        /// <summary>
        /// Language packs that selected by user
        /// </summary>
        private ObservableCollection<LanguagePack> _selectedLanguagePacks;

        #endregion
    }
}
