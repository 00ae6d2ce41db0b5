namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The select configuration dialog's state (ShowSelectConfigurationDialogRequestedEvent): the radios
    /// to give a configuration.
    /// </summary>
    public class SelectConfigurationContext : ContextBase
    {
        public System.Collections.Generic.List<RadioBase> Radios { get; } = new System.Collections.Generic.List<RadioBase>();

        /// <summary>
        /// The configurations picked in the dialog; applying needs exactly one.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Configuration> SelectedConfigurations { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Configuration>();

        public bool IsSingleRadioOperation { get; set; }
    }
}
