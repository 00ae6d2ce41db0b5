/*
 * Holds the configurable buttons of one category as a bindable section of the navigation bar. Its
 * visibility can be toggled, and change notice is raised only on a real change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// A section of the navigation bar: the configurable buttons of one category.
    /// </summary>
    public class ConfigurableButtonSectionData : NotificationObject
    {
        private Visibility visibility = Visibility.Visible;

        public ConfigurableButtonSectionData(ConfigurableButtonCategory category, IEnumerable<ConfigurableButtonData> buttons)
        {
            Category = category;
            // The sequence is copied into a new collection, so later changes to the source
            // enumerable don't show here. A null sequence throws ArgumentNullException.
            Buttons = new ObservableCollection<ConfigurableButtonData>(buttons);
        }

        public ConfigurableButtonCategory Category { get; }

        public ObservableCollection<ConfigurableButtonData> Buttons { get; }

        public Visibility Visibility
        {
            get => visibility;
            set
            {
                // Returning early on an equal value avoids a redundant PropertyChanged event and
                // binding refresh.
                if (value == visibility)
                    return;
                visibility = value;
                // The string must match the property name, or WPF bindings miss the change.
                RaisePropertyChanged("Visibility");
            }
        }
    }
}
