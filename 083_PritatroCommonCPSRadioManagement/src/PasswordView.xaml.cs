using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for PasswordView.xaml
    /// </summary>
    public partial class PasswordView : UserControl
    {
        /// <summary>
        /// All content is defined in the XAML, and the bindings come from the DataContext set by
        /// the host.
        /// </summary>
        public PasswordView()
        {
            InitializeComponent();
        }
    }
}
