using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for CpsProgressView.xaml
    /// </summary>
    public partial class CpsProgressView : UserControl
    {
        public CpsProgressView()
        {
            InitializeComponent();
        }
    }
}
