/*
 * WPF control code-behind whose view model arrives by MEF import and is stored as the DataContext,
 * so bindings in the markup resolve against it.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public partial class AddKeyViewPasswordView : UserControl
    {
        public AddKeyViewPasswordView()
        {
            this.InitializeComponent();
        }

        [Import]
        public AddKeyViewPasswordViewModel ViewModel
        {
            get
            {
                // Yields null when DataContext is empty or another type, because the as cast does
                // not throw.
                return this.DataContext as AddKeyViewPasswordViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
