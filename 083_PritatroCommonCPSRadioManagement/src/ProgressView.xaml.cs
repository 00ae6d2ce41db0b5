using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for ProgressView.xaml
    /// </summary>
    public partial class ProgressView : UserControl
    {
        /// <summary>
        /// Only hosts the waiting indicator, which is declared in the XAML.
        /// </summary>
        public ProgressView()
        {
            InitializeComponent();
        }
    }
}
