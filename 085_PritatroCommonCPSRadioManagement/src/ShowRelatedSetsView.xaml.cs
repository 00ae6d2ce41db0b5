/*
 * Code-behind for a user control whose constructor only loads the XAML-defined layout. It declares
 * no handlers, fields or properties, so everything it shows comes from the markup and its data
 * context.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using IEventAggregator = Microsoft.Practices.Prism.Events.IEventAggregator;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for ShowRelatedSetsView.xaml
    /// </summary>
    public partial class ShowRelatedSetsView : UserControl
    {
        /// <summary>
        /// The construct
        /// </summary>
        public ShowRelatedSetsView()
        {
            InitializeComponent();
        }
    }
}
