/*
 * Code-behind for a string field editor built around the text box txbText, with its layout coming
 * from XAML. Mask is a plain string property that defaults to null. Setting IsEditorOnly to true
 * reshapes the main grid. SetCellValuePresenterMode and HideBorder strip the text box's border and
 * background, and the lock button flips a bool held in its Tag.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

#endregion


namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMStringFieldHiddenValueEditor.xaml
    /// </summary>
    public partial class RMStringFieldHiddenValueEditor : RMCellPresentableFieldEditor
    {
        #region Fields

        public static readonly DependencyProperty MaskProperty
                                                      = DependencyProperty.Register("Mask",
                                                                                    typeof(string),
                                                                                    typeof(RMStringFieldHiddenValueEditor),
                                                                                    new FrameworkPropertyMetadata(null, null)
                                                                                    );

        public string Mask
        {
            get { return (string)this.GetValue(MaskProperty); }
            set { this.SetValue(MaskProperty, value); }
        }

        /// <summary>
        /// No default is given, so it starts false and the callback does not run until a value is
        /// set.
        /// </summary>
        public static readonly DependencyProperty IsEditorOnlyProperty
                                                      = DependencyProperty.Register("IsEditorOnly",
                                                                                    typeof(bool),
                                                                                    typeof(RMStringFieldHiddenValueEditor),
                                                                                    new FrameworkPropertyMetadata(IsEditorOnlyPropertyChangedCallback)
                                                                                    );

        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        /// <summary>
        /// Acts only when the new value is true; setting it back to false returns at once and
        /// leaves the grid as already reshaped. The grid needs at least four columns: 0 and 1
        /// collapse to zero width, 3 sizes to its content, and 2 keeps whatever width it has.
        /// </summary>
        private static void IsEditorOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                return;
            }

            RMStringFieldHiddenValueEditor realSelf = (RMStringFieldHiddenValueEditor)sender;
            realSelf.grdMain.ColumnDefinitions[0].Width = new GridLength(0);
            realSelf.grdMain.ColumnDefinitions[1].Width = new GridLength(0);
            realSelf.grdMain.ColumnDefinitions[3].Width = GridLength.Auto;
            // Removes any binding on the grid's MaxWidth, so the grid is no longer held to a bound
            // width.
            System.Windows.Data.BindingOperations.ClearBinding(realSelf.grdMain, FrameworkElement.MaxWidthProperty);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RMStringFieldHiddenValueEditor()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because grdMain is assigned only when the XAML
            // loads.
            AlignMainGridMaxWithEditor(this, grdMain);      // if Editor MaxWidth is limited, lets limit main grid column width
        }

        #endregion

        /// <summary>
        /// Hides the text box border and background and shows the freeze border for cell presentation
        /// </summary>
        public override void SetCellValuePresenterMode()
        {
            this.txbText.BorderBrush = Brushes.Transparent;
            this.txbText.BorderThickness = new Thickness(0);
            this.txbText.Background = Brushes.Transparent;
            // Differs from HideBorder only by also making borderfreeze visible.
            this.borderfreeze.Visibility = Visibility.Visible;
        }

        public override void HideBorder()
        {
            this.txbText.BorderBrush = Brushes.Transparent;
            this.txbText.BorderThickness = new Thickness(0);
            this.txbText.Background = Brushes.Transparent;
        }

        public override void SetFocus()
        {
            this.txbText.Focus();
        }

        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            RMButton btnLock = sender as RMButton;
            // Tag must already hold a bool for the unboxing cast to succeed.
            btnLock.Tag = !(bool)btnLock.Tag;
        }
    }
}
