/*
 * WPF control code-behind that only loads its XAML markup; unlike the add view, it imports no view
 * model or DataContext itself.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for CheckKeyViewPasswordView.xaml
    /// </summary>
    public partial class CheckKeyViewPasswordView : UserControl
    {
        public CheckKeyViewPasswordView()
        {
            this.InitializeComponent();
        }
    }
}
