using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for ClearDataView.xaml
    /// </summary>
    public partial class ClearDataView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML layout.
        /// </summary>
        public ClearDataView()
        {
            InitializeComponent();
        }
    }
}
