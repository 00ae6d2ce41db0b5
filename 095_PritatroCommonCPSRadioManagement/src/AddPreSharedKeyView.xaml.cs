/*
 * Code-behind for the add pre-shared key view: it builds the XAML controls, and its imported
 * ViewModel property stores the AddPreSharedKeyViewModel as the DataContext that the bindings
 * read.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Interaction logic for AddPreSharedKeyView.xaml
    /// </summary>
    public partial class AddPreSharedKeyView : UserControl
    {
        public AddPreSharedKeyView()
        {
            InitializeComponent();
        }

        #region properties

        #region imports
        /// <summary>
        /// The view model lives only in DataContext, so the getter returns null whenever
        /// DataContext holds some other object.
        /// </summary>
        [Import]
        public AddPreSharedKeyViewModel ViewModel
        {
            get
            {
                return DataContext as AddPreSharedKeyViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion

        #endregion
    }
}
