using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The reports window's view of ReportsViewModel in its plainest form: the radio's report types,
    /// Generate, Save, Print and Refresh, and the generated report in the browser.
    /// </summary>
    public partial class ReportsView : UserControl
    {
        public ReportsView()
        {
            InitializeComponent();
        }
    }
}
