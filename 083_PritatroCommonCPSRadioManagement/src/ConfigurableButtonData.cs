using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.ViewModel;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// A button of the navigation bar that the user may show or hide, known by its Id.
    /// </summary>
    public class ConfigurableButtonData : NotificationObject
    {
        private Visibility visibility = Visibility.Visible;

        public ConfigurableButtonData(int id, string name, string toolTip, string styleKey, ICommand command,
            ConfigurableButtonMode mode, ConfigurableButtonCategory category)
        {
            Id = id;
            Name = name;
            ToolTip = toolTip;
            StyleKey = styleKey;
            Command = command;
            Mode = mode;
            Category = category;
        }

        public int Id { get; }
        public string Name { get; }
        public string ToolTip { get; }
        public string StyleKey { get; }
        public ICommand Command { get; }
        public ConfigurableButtonMode Mode { get; }
        public ConfigurableButtonCategory Category { get; }

        public Visibility Visibility
        {
            get => visibility;
            set
            {
                if (value == visibility)
                    return;
                visibility = value;
                RaisePropertyChanged("Visibility");
            }
        }

        /// <summary>The edit panel's list shows the name.</summary>
        public override string ToString() => Name;
    }

    /// <summary>The button bar modes a configurable button is shown in.</summary>
    public enum ConfigurableButtonMode
    {
        All
    }

    /// <summary>The section of the navigation bar a configurable button belongs to.</summary>
    public enum ConfigurableButtonCategory
    {
        None
    }
}
