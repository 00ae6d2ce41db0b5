/*
 * Code-behind for the device-selection view; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SelectDeviceView.xaml
    /// </summary>
    public partial class SelectDeviceView : UserControl
    {
        public SelectDeviceView()
        {
            InitializeComponent();
        }
    }
}
