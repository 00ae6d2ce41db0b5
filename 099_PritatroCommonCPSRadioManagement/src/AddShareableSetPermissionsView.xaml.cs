/*
 * A WPF control whose view model is injected by MEF and kept as its DataContext, so the XAML
 * bindings resolve against it.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Interaction logic for AddShareableSetPermissionsView.xaml
    /// </summary>
    public partial class AddShareableSetPermissionsView : UserControl
    {
        [Import]
        public AddShareableSetPermissionsViewModel ViewModel
        {
            // Returns null while DataContext holds anything other than this view model type.
            get { return DataContext as AddShareableSetPermissionsViewModel; }
            set
            {
                DataContext = value;
            }
        }
        public AddShareableSetPermissionsView()
        {
            // Loads the XAML content.
            InitializeComponent();
        }
    }
}
