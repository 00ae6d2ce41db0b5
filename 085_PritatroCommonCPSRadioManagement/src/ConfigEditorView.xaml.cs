/*
 * A WPF view marked with ViewExport for the ConfigurationEditorMainRegion region and built by MEF
 * through its importing constructor. MEF imports the view model into ViewModel, which stores it as
 * DataContext so the XAML bindings resolve against it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for ConfigEditorView.xaml
    /// </summary>
    [ViewExport(RegionName = "ConfigurationEditorMainRegion")]
    public partial class ConfigEditorView : UserControl
    {
        readonly IEventAggregator eventAggregator;

        [ImportingConstructor]
        public ConfigEditorView(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.InitializeComponent();
        }

        [Import]
        public ConfigEditorViewModel ViewModel
        {
            // The getter casts DataContext back. It returns null until the import has set it and
            // throws if DataContext holds another type.
            get { return (ConfigEditorViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }

}
