// Stand-in for the Infragistics WPF controls: the XAML namespaces the program's views use.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Menus")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Grids")]
