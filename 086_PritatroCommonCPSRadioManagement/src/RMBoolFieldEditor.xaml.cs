/*
 * Code-behind for a boolean field editor. It adds a flag for the value text colour and an
 * editor-only mode that collapses the grid's leading columns, and it supplies the focus and
 * cell-presenter hooks for its checkbox.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMBoolFieldEditor.xaml
    /// </summary>
    public partial class RMBoolFieldEditor : RMCellPresentableFieldEditor
    {
        /// <summary>
        /// A plain flag that defaults to false; this class only stores it.
        /// </summary>
        public static readonly DependencyProperty IsValueTextBlackProperty = DependencyProperty.Register("IsValueTextBlack", typeof(bool), typeof(RMBoolFieldEditor), new FrameworkPropertyMetadata(false));

        public bool IsValueTextBlack
        {
            get { return (bool)GetValue(IsValueTextBlackProperty); }
            set { SetValue(IsValueTextBlackProperty, value); }
        }

        public static readonly DependencyProperty IsEditorOnlyProperty = DependencyProperty.Register("IsEditorOnly", typeof(bool), typeof(RMBoolFieldEditor), new FrameworkPropertyMetadata(new PropertyChangedCallback(IsEditorOnlyPropertyChangedCallback)));
        

        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        /// <summary>
        /// Acts only when the value turns true: columns 0 and 1 shrink to zero width and column 3
        /// sizes to its content. Setting the value back to false later does not restore the widths.
        /// </summary>
        private static void IsEditorOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;
            RMBoolFieldEditor rmBoolCustom = (RMBoolFieldEditor)(object)sender;
            rmBoolCustom.grdMain.ColumnDefinitions[0].Width = new GridLength(0);
            rmBoolCustom.grdMain.ColumnDefinitions[1].Width = new GridLength(0);
            rmBoolCustom.grdMain.ColumnDefinitions[3].Width = GridLength.Auto;
        }

        public RMBoolFieldEditor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Flips the lock button's Tag. The sender must be an RMButton whose Tag already holds a
        /// bool, or the cast throws.
        /// </summary>
        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RMButton;
            button.Tag = !(bool) button.Tag;
        }
        public override void SetFocus()
        {
            cbxField.Focus();
        }

        /// <summary>
        /// In a cell presenter the checkbox is centred in the cell.
        /// </summary>
        public override void SetCellValuePresenterMode()
        {
            cbxField.HorizontalAlignment = HorizontalAlignment.Center;
        }
    }
}
