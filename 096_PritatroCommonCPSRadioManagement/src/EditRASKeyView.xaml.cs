/*
 * Code-behind for the key edit view: MEF imports the view model and stores it as the DataContext.
 * Two handlers on the key password box clear the existing key the first time the box gets focus,
 * and clear it again after each Loaded event.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.RASKey
{
    /// <summary>
    /// Edit RAS Key View.
    /// </summary>
    public partial class EditRASKeyView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditRASKeyView"/> class.
        /// </summary>
        public EditRASKeyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        /// <value>
        /// The ViewModel.
        /// </value>
        [Import]
        public EditRASKeyViewModel ViewModel
        {
            // Yields null when the DataContext holds anything other than an EditRASKeyViewModel.
            get { return DataContext as EditRASKeyViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Set on the first focus so later focus changes keep what the user typed.
        /// </summary>
        private bool hiddenOriginalValue = false;
        private void msiKeyValue_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!hiddenOriginalValue)
            {
                this.hiddenOriginalValue = true;
                var viewModel = (sender as RMPasswordBox).DataContext as EditRASKeyViewModel;
                // Both the value and its mask are emptied so the box starts blank for a new key.
                viewModel.EditKeyContext.NewKey.KeyValue = string.Empty;
                viewModel.EditKeyContext.NewKey.KeyValueMask = string.Empty;
            }
        }

        private void msiKeyValue_Loaded(object sender, RoutedEventArgs e)
        {
            // Re-arms the clearing each time the box loads.
            this.hiddenOriginalValue = false;
        }
    }
}
