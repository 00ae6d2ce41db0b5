using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SROProgressView.xaml
    /// </summary>
    public partial class SROProgressView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; behaviour lives in SROProgressViewModel.
        /// </summary>
        public SROProgressView()
        {
            InitializeComponent();
        }
    }
}
