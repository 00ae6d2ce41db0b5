/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout; it adds no
 * handlers or state, so all behavior lives in the markup and its data context.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Primitives;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using IEventAggregator = Microsoft.Practices.Prism.Events.IEventAggregator;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for ShowRelatedConfigurationsView.xaml
    /// </summary>
    public partial class ShowRelatedConfigurationsView : UserControl
    {
        /// <summary>
        /// The construct
        /// </summary>
        public ShowRelatedConfigurationsView()
        {
            InitializeComponent();
        }
    }
}
