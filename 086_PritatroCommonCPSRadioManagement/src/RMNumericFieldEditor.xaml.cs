/*
 * Edits a numeric field shown as a decimal, hex or octal input, with stepping up and down done by
 * the data context, which is expected to implement INumericEdit and derive from FieldBase. Arrow
 * keys and the increase and decrease buttons call the model's Increase and Decrease, and after an
 * arrow key the hex input is refreshed from the number input. Dependency properties choose which
 * inputs and layout columns are used, and SetFocus uses the same Show flags to pick the input to
 * focus and select. Two presentation modes strip borders and backgrounds for display inside a grid
 * cell.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Globalization;
    using UIModels = Pritatro.CommonCPS.RadioManagement.UIModels;


    /// <summary>
    /// Interaction logic for RMNumericFieldEditor.xaml
    /// </summary>
    public partial class RMNumericFieldEditor : RMCellPresentableFieldEditor
    {
        public RMNumericFieldEditor()
        {
            InitializeComponent();
            AlignMainGridMaxWithEditor(this, this.grdMain);
        }

        /// <summary>
        /// Only IsEditorOnly and HexMask have change callbacks; the other properties are read where
        /// the code uses them, such as IsStepIgnored on load and ShowHexEditor and ShowOctEditor in
        /// SetFocus.
        /// </summary>
        public static readonly DependencyProperty IsEditorOnlyProperty = DependencyProperty.Register("IsEditorOnly", typeof(bool), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(new PropertyChangedCallback(IsEditorOnlyPropertyChangedCallback)));

        public static readonly DependencyProperty IsStepIgnoredProperty = DependencyProperty.Register("IsStepIgnored", typeof(bool), typeof(RMNumericFieldEditor));

        public static readonly DependencyProperty HexMaskProperty = DependencyProperty.Register("HexMask", typeof(string), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(HexMaskPropertyChangedCallback)));

        public static readonly DependencyProperty IsHexProperty = DependencyProperty.Register("IsHex", typeof(bool), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata("{number}"));

        public static readonly DependencyProperty ShowDecimalEditorProperty = DependencyProperty.Register("ShowDecimalEditor", typeof(bool), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ShowHexEditorProperty = DependencyProperty.Register("ShowHexEditor", typeof(bool), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ShowOctEditorProperty = DependencyProperty.Register("ShowOctEditor", typeof(bool), typeof(RMNumericFieldEditor), new FrameworkPropertyMetadata(false));

        private static void IsEditorOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true acts: columns 0 and 1 shrink to zero width and column 3 sizes
            // to its content. Setting the property back to false does not restore the widths.
            if ((bool)e.NewValue)
            {
                var fed = (RMNumericFieldEditor)sender;
                fed.grdMain.ColumnDefinitions[0].Width = new GridLength(0);
                fed.grdMain.ColumnDefinitions[1].Width = new GridLength(0);
                fed.grdMain.ColumnDefinitions[3].Width = GridLength.Auto;
            }
        }

        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        public bool IsStepIgnored
        {
            get { return (bool)GetValue(IsStepIgnoredProperty); }
            set { SetValue(IsStepIgnoredProperty, value); }
        }

        public string HexMask
        {
            get { return (string)GetValue(HexMaskProperty); }
            set { SetValue(HexMaskProperty, value); }
        }

        private static void HexMaskPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMNumericFieldEditor fed = (RMNumericFieldEditor)sender;
            // Copies the new mask into the hex input. The value is expected to be a non-null
            // string, as the default empty string is.
            string newHexMask = e.NewValue.ToString();
            fed.msiHex.Mask = newHexMask;
        }

        public bool IsHex
        {
            get { return (bool)GetValue(IsHexProperty); }
            set { SetValue(IsHexProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public bool ShowDecimalEditor
        {
            get { return (bool)GetValue(ShowDecimalEditorProperty); }
            set { SetValue(ShowDecimalEditorProperty, value); }
        }

        public bool ShowHexEditor
        {
            get { return (bool)GetValue(ShowHexEditorProperty); }
            set { SetValue(ShowHexEditorProperty, value); }
        }

        public bool ShowOctEditor
        {
            get { return (bool)GetValue(ShowOctEditorProperty); }
            set { SetValue(ShowOctEditorProperty, value); }
        }

        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            // Flips a bool kept in the button's Tag; for example, false becomes true. The Tag must
            // already hold a bool, or the unboxing cast throws.
            RMButton btnSender = sender as RMButton;
            btnSender.Tag = !(bool)((RMButton)sender).Tag;
        }

        private void fedNumeric_Loaded(object sender, RoutedEventArgs e)
        {
            // With steps ignored, the step buttons are collapsed. Otherwise the inner input's own
            // spin increment is set to 0, which leaves stepping to Increase and Decrease on the
            // model.
            if (IsStepIgnored)
            {
                this.grdButtons.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.nmiNumber.SpinIncrement = 0;
            }
        }

        private void msiHex_TextChanged(object sender, EventArgs e)
        {
            this.msiHex.Text = this.msiHex.Text.ToUpper(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Up and Down anywhere in the control step the model value. The key is not marked handled,
        /// so the event still travels on to the inner inputs.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    this.Increase();
                    break;
                case Key.Down:
                    this.Decrease();
                    break;
                default:
                    break;
            }
        }

        private void msiNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    this.Increase();
                    break;
                case Key.Down:
                    this.Decrease();
                    break;
                default:
                    break;
            }
        }

        private void nmiNumber_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Acts only while the hex input is visible and only for Up or Down. The number input's
            // current value is rewritten into the hex input as uppercase hex; for example, 255
            // becomes "FF".
            if (this.msiHex.Visibility == Visibility.Visible)
            {
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    long longValue;
                    longValue = Convert.ToInt64(this.nmiNumber.Value, CultureInfo.CurrentCulture);

                    this.msiHex.Text = Convert.ToInt64(longValue, CultureInfo.CurrentCulture).ToString("X", CultureInfo.CurrentCulture);
                }
            }
        }

        private void rbtIncrease_Click(object sender, RoutedEventArgs e)
        {
            // Focus is moved and the text selected before stepping, so the input keeps keyboard
            // focus after a button press.
            SetFocus();
            this.Increase();
        }

        private void rbtDecrease_Click(object sender, RoutedEventArgs e)
        {
            SetFocus();
            this.Decrease();
        }

        private void nmiNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            // An input left empty is refilled from the model's Value when focus leaves, so
            // clearing the box does not clear the field.
            if (this.nmiNumber.Value == null && DataContext is UIModels.INumericEdit)
            {
                UIModels.INumericEdit numbericEdit = DataContext as UIModels.INumericEdit;
                this.nmiNumber.Value = numbericEdit.Value;
            }
        }

        private void Decrease()
        {
            // Requires DataContext to implement INumericEdit; otherwise the as-cast gives null and
            // the call throws.
            UIModels.INumericEdit numbericEdit = DataContext as UIModels.INumericEdit;
            numbericEdit.Decrease();
        }

        private void Increase()
        {
            UIModels.INumericEdit numbericEdit = DataContext as UIModels.INumericEdit;
            numbericEdit.Increase();
        }

        private void SetProperFocus()
        {
            // The hard cast requires DataContext to be a FieldBase. Editable fields focus the
            // number input, while read-only ones focus the control itself.
            UIModels.FieldBase model = (UIModels.FieldBase)this.DataContext;
            if (model.IsEditable)
            {
                nmiNumber.Focus();
                return;
            }

            this.Focus();
        }

        public override void SetFocus()
        {
            // The input is chosen in the order hex, then octal, then decimal. Its text is selected
            // at once if it is loaded; otherwise the select-all is handed to
            // EventHelper.SubscribeOneShot on its Loaded event, so focusing a freshly created
            // editor still selects the text.
            if (ShowHexEditor)
            {
                SetProperFocus();
                if (msiHex.IsLoaded)
                {
                    msiHex.SelectAll();
                }
                else
                {
                    EventHelper.SubscribeOneShot(handler => msiHex.Loaded += handler, handler => msiHex.Loaded -= handler, new RoutedEventHandler((sender, e) => msiHex.SelectAll()));
                }
            }
            else if (ShowOctEditor)
            {
                SetProperFocus();
                if (msiOct.IsLoaded)
                {
                    msiOct.SelectAll();
                }
                else
                {
                    EventHelper.SubscribeOneShot(handler => msiOct.Loaded += handler, handler => msiOct.Loaded -= handler, new RoutedEventHandler((sender, e) => msiOct.SelectAll()));
                }
            }
            else
            {
                SetProperFocus();
                if (nmiNumber.IsLoaded)
                {
                    nmiNumber.SelectAll();
                }
                else
                {
                    EventHelper.SubscribeOneShot(handler => nmiNumber.Loaded += handler, handler => nmiNumber.Loaded -= handler, new RoutedEventHandler((sender, e) => nmiNumber.SelectAll()));
                }
            }
        }

        public override void SetCellValuePresenterMode()
        {
            // Clears the borders and backgrounds of all three inputs for display in a cell. The
            // step buttons are hidden but keep their layout space, and borderfreeze is shown.
            msiHex.BorderBrush = Brushes.Transparent;
            msiOct.BorderBrush = Brushes.Transparent;
            nmiNumber.BorderBrush = Brushes.Transparent;
            msiHex.Background = Brushes.Transparent;
            msiOct.Background = Brushes.Transparent;
            nmiNumber.Background = Brushes.Transparent;
            this.grdButtons.Visibility = Visibility.Hidden;
            this.borderfreeze.Visibility = Visibility.Visible;
        }

        public override void HideBorder()
        {
            // Does the same visual clearing as SetCellValuePresenterMode but leaves the step
            // buttons and borderfreeze as they are.
            msiHex.BorderBrush = Brushes.Transparent;
            msiOct.BorderBrush = Brushes.Transparent;
            nmiNumber.BorderBrush = Brushes.Transparent;
            msiHex.Background = Brushes.Transparent;
            msiOct.Background = Brushes.Transparent;
            nmiNumber.Background = Brushes.Transparent;
        }
    }
}
