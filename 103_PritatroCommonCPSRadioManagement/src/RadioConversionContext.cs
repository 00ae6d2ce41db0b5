/*
 * Dialog context holding the radios offered for conversion and, separately, those chosen; both
 * collections start empty rather than null.
 */
using System;
using System.Collections.ObjectModel;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    [Serializable]

    public class RadioConversionContext : ContextBase
    {
        public ObservableCollection<RadioBase> Radios { get; set; } = new ObservableCollection<RadioBase>();
        public ObservableCollection<RadioBase> SelectedRadios { get; set; } = new ObservableCollection<RadioBase>();
         
    }
}
