/*
 * Code-behind for the edit pre-shared key view, whose imported view model is kept in DataContext.
 * The password box first shows a mask that stands for the current key. The Loaded and GotFocus
 * handlers share one flag, so the first focus after each load empties both the value and the mask,
 * and later focus changes keep what the user typed.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Interaction logic for EditPreSharedKeyView.xaml
    /// </summary>
    public partial class EditPreSharedKeyView : UserControl
    {
        public EditPreSharedKeyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reset to false when the password box loads and set on its first focus, so the clearing
        /// runs once per load.
        /// </summary>
        private bool hiddenOriginalValue;

        #region properties

        #region imports
        [Import]
        public EditPreSharedKeyViewModel ViewModel
        {
            get
            {
                return DataContext as EditPreSharedKeyViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
        #endregion

        #endregion

        private void msiKeyValue_GotFocus(object sender, RoutedEventArgs e)
        {
            if (hiddenOriginalValue)
                return;
            hiddenOriginalValue = true;
            // The sender must be an RMPasswordBox bound to an EditPreSharedKeyViewModel whose
            // NewKey is a KeyValueProxy, or a cast or the null view model throws.
            EditPreSharedKeyViewModel viewModel = ((RMPasswordBox)sender).DataContext as EditPreSharedKeyViewModel;

            //Clear "********" as it represents current password
            ((KeyValueProxy)viewModel.EditKeyContext.NewKey).KeyValue = string.Empty;
            ((KeyValueProxy)viewModel.EditKeyContext.NewKey).KeyValueMask = string.Empty;
        }

        private void msiKeyValue_Loaded(object sender, RoutedEventArgs e)
        {
            hiddenOriginalValue = false;
        }
    }
}
