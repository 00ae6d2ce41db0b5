using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SymmetricKey
{
    /// <summary>
    /// Interaction logic for AddSymmetricKeyView.xaml
    /// </summary>
    public partial class AddSymmetricKeyView : UserControl
    {
        /// <summary>
        /// The constructor for AddSymmetricKeyView
        /// </summary>
        public AddSymmetricKeyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property for ViewModel
        /// </summary>
        [Import]
        public AddSymmetricKeyViewModel ViewModel
        {
            get
            {
                // Null when DataContext holds anything other than an AddSymmetricKeyViewModel.
                return DataContext as AddSymmetricKeyViewModel;
            }
            set
            {
                // MEF sets this on composition; the XAML bindings resolve against the DataContext.
                DataContext = value;
            }
        }
    }
}
