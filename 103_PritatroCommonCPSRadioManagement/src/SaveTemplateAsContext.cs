using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents the save template as context.
    /// </summary>
    public class SaveTemplateAsContext : ContextBase
    {
        #region Fields..
        private ICollectionView refRadios;
        private ObservableCollection<RadioOption> radioOptions;
        private string defaultTemplateName;
        private int selectedCnt;

        #endregion Fields..
        #region Properties..
        /// <summary>
        /// Provides access to the options of the radios.
        /// </summary>
        public ObservableCollection<RadioOption> RadioOptions
        {
            get
            {
                return radioOptions;
            }
            set
            {
                // Compares by reference; replacing items inside the same collection relies on the
                // collection's own change events.
                if (value != radioOptions)
                {
                    radioOptions = value;
                    // While IsLoading is true the field is still replaced but no notification is
                    // raised, so bulk loading does not refresh the view once per property.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RadioOptions");
                    }
                }
            }
        }

        /// <summary>
        /// Provides access to the options of the radios which show on the SaveTemplate/AssociateTemplate window or AddandRemoveReferencedRadios control.
        /// </summary>
        public ObservableCollection<RadioOption> ShowingRadioOptions { get; set; }

        /// <summary>
        /// Provides access to the radios referenced by the templates.
        /// </summary>
        public ICollectionView ReferencedRadios
        {
            get
            {
                return refRadios;
            }
            set
            {
                if (value != refRadios)
                {
                    refRadios = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ReferencedRadios");
                    }
                }
            }
        }

        /// <summary>
        /// Provides access to the default template name.
        /// </summary>
        public string DefaultTemplateName
        {
            get
            {
                return defaultTemplateName;
            }
            set
            {
                // Strings compare by value here, so assigning an equal name is ignored.
                if (value != defaultTemplateName)
                {
                    defaultTemplateName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("DefaultTemplateName");
                    }
                }
            }
        }

        /// <summary>
        /// Provides access to indicate whether the user cancels the modifing or not.
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// Provides access to the count of the selected radios.
        /// </summary>
        public int SelectedRadiosCount
        {
            get
            {
                return selectedCnt;
            }
            set
            {
                // Setting the same count again raises nothing; it only notifies on an actual
                // change and when not loading.
                if (value != selectedCnt)
                {
                    selectedCnt = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedRadiosCount");
                    }
                }
            }
        }

        #endregion Properties..
    }
}
