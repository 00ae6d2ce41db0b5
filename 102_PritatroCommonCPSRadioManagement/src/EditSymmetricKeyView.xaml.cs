/*
 * Code-behind for the symmetric key edit view. A MEF import puts the view model into DataContext.
 * After each load, the first time the key-value password box gets focus, the new key's value and
 * mask are blanked so the user types a fresh key rather than editing the masked one.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SymmetricKey
{
    /// <summary>
    /// Interaction logic for EditSymmetricKeyView.xaml
    /// </summary>
    public partial class EditSymmetricKeyView : UserControl
    {
        /// <summary>
        /// This is false at construction and after each Loaded event. It becomes true on the first
        /// focus, so the blanking runs once per load.
        /// </summary>
        bool hiddenOriginalValue = false;

        /// <summary>
        /// The constructor for EditSymmetricKeyView
        /// </summary>
        public EditSymmetricKeyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property for ViewModel
        /// </summary>
        [Import]
        public EditSymmetricKeyViewModel ViewModel
        {
            get
            {
                return DataContext as EditSymmetricKeyViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        private void msiKeyValue_GotFocus(object sender, RoutedEventArgs e)
        {
            if (hiddenOriginalValue == false)
            {
                // The flag is set before blanking so that later focus events keep what the user
                // has typed.
                hiddenOriginalValue = true;
                // Clear the original mask value.
                EditSymmetricKeyViewModel viewModel = (sender as Controls.RMPasswordBox).DataContext as EditSymmetricKeyViewModel;
                viewModel.EditKeyContext.NewKey.KeyValue = string.Empty;
                viewModel.EditKeyContext.NewKey.KeyValueMask = string.Empty;
            }
        }

        /// <summary>
        /// Resetting here means that when the view is loaded again, the next focus blanks the key
        /// once more.
        /// </summary>
        private void msiKeyValue_Loaded(object sender, RoutedEventArgs e)
        {
            this.hiddenOriginalValue = false;
        }
    }
}
