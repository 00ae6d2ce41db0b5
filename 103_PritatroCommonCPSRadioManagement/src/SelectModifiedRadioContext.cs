using System.Collections.ObjectModel;
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Wrapper to store the selected radios when user want to pick one radio  from multiple radios with the same serial number.
    /// </summary>
    public class SelectModifiedRadioContext : ContextBase
    {
        /// <summary>
        /// Holding the radios which need to select the modified radio.
        /// </summary>
        public ObservableCollection<RadioBase> ModifiedRadios
        {
            // Both lists start empty, so a binding never meets null before the radios sharing one
            // serial number are filled in.
            get; set;
        } = new ObservableCollection<RadioBase>();

        /// <summary>
        /// Holding the selected radios
        /// </summary>
        public ObservableCollection<RadioBase> SelectedRadios
        {
            get; set;
        } = new ObservableCollection<RadioBase>();

    }
}
