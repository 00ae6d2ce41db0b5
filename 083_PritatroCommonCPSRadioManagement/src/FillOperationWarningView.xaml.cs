/*
 * Code-behind that only loads the view's XAML layout through InitializeComponent and holds no
 * logic of its own.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for FillOperationWarningView.xaml
    /// </summary>
    public partial class FillOperationWarningView : UserControl
    {
        public FillOperationWarningView()
        {
            InitializeComponent();
        }
    }   
}
