namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The select configuration dialog's state (ShowSelectConfigurationDialogRequestedEvent): the radios
    /// to give a configuration.
    /// </summary>
    public class SelectConfigurationContext : ContextBase
    {
        public System.Collections.ObjectModel.ObservableCollection<RadioBase> Radios { get; set; } = new System.Collections.ObjectModel.ObservableCollection<RadioBase>();

        /// <summary>
        /// The configurations picked in the dialog; applying needs exactly one.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Configuration> SelectedConfigurations { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Configuration>();

        public bool IsSingleRadioOperation { get; set; }

        /// <summary>
        /// Set when the user closed the dialog without applying a configuration.
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// The compatible configurations the dialog offers, as a view over their list.
        /// </summary>
        public System.ComponentModel.ICollectionView Configurations { get; set; }

        /// <summary>
        /// The download state of the offered list when it is a view cache.
        /// </summary>
        public LoadingStatus LoadingStatus { get; set; }
    }
}
