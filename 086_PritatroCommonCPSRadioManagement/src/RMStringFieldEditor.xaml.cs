using System;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Runtime.CompilerServices;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMStringFieldEditor.xaml
    /// </summary>
    public partial class RMStringFieldEditor : RMCellPresentableFieldEditor
    {
        /// <summary>
        /// Pattern of a mask for an ip address.
        /// </summary>
        private static readonly Regex regexIpMask = new Regex("{number:\\d-\\d+}\\.{number:\\d-\\d+}\\.{number:\\d-\\d+}\\.{number:\\d-\\d+}");

        /// <summary>
        /// Pattern of an ip address.
        /// </summary>
        private static readonly Regex regexIpAddress = new Regex("^(?:[0-9]{1,3}\\.){3}[0-9]{1,3}$");

        /// <summary>
        /// Initializes a new instance of the RMStringFieldEditor class.
        /// </summary>
        public RMStringFieldEditor()
        {
            // InitializeComponent creates grdMain, msiText and txbText, so it has to run before
            // the grid is aligned below.
            InitializeComponent();

            //align the max width of the readonly with the max width of the grid
            AlignMainGridMaxWithEditor(this, grdMain);
        }

        #region Properties

        #region Mask

        /// <summary>
        /// Mask property.
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask",
            typeof(string), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(null, MaskPropertyChangedCallback));

        /// <summary>
        /// Gets or sets the mask.
        /// </summary>
        /// <value>The mask.</value>
        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        /// <summary>
        /// Callback method for <see cref="MaskProperty"/>. Update the <see cref="RMMaskedInput.ValidateFun"/>
        /// if the value of the <see cref="MaskProperty"/> is an ip mask.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void MaskPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMStringFieldEditor editor = sender as RMStringFieldEditor;

            // Only a mask containing the four {number:...} groups gets the address check and the
            // leading-zero cleanup. Other masks get neither.
            if (IsIpMask(e.NewValue as string))
            {
                editor.msiText.ValidateFun += ValidateIpAddress;

                editor.msiText.ValueChanged += msiText_ValueChanged;
            }

            // Any non-null mask, IP or not, hides the plain text box and shows the masked input. A
            // null mask changes nothing here.
            if (e.NewValue != null)
            {
                //show the RMMaskedInput
                editor.txbText.Visibility = Visibility.Collapsed;
                editor.msiText.Visibility = Visibility.Visible;
            }
        }

        #endregion Mask

        #region IsEditorOnly

        /// <summary>
        /// IsEditorOnly property.
        /// </summary>
        public static readonly DependencyProperty IsEditorOnlyProperty = DependencyProperty.Register("IsEditorOnly",
            typeof(bool), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(IsEditorOnlyPropertyChangedCallback));

        /// <summary>
        /// Gets or sets a value indicating whether indicates this is an editor only field editor.
        /// </summary>
        /// <value><c>true</c> if this instance is editor only; otherwise, <c>false</c>.</value>
        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        /// <summary>
        /// Callback method for <see cref="IsEditorOnlyProperty"/>.
        /// </summary>
        /// <param name="sender">The object that calls this method.</param>
        /// <param name="e">Event data for the event.</param>
        private static void IsEditorOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only true reshapes the layout. Setting false later does not restore the column
            // widths or the MaxWidth binding.
            if ((bool)e.NewValue == false)
            {
                return;
            }

            RMStringFieldEditor stringFieldEditor = (RMStringFieldEditor)sender;
            // Columns 0, 1 and 2 have no width set, so they share the space. Zeroing the first two
            // and sizing the lock button column to content gives the editor column the rest.
            stringFieldEditor.grdMain.ColumnDefinitions[0].Width = new GridLength(0);
            stringFieldEditor.grdMain.ColumnDefinitions[1].Width = new GridLength(0);
            stringFieldEditor.grdMain.ColumnDefinitions[3].Width = GridLength.Auto;

            // Drops the MaxWidth binding on the grid, so an editor-only field is not held to the
            // width it was aligned with in the constructor.
            BindingOperations.ClearBinding(stringFieldEditor.grdMain, MaxWidthProperty);
        }

        #endregion IsEditorOnly

        #region UpperCaseOnly

        /// <summary>
        /// UpperCaseOnly property.
        /// </summary>
        public static readonly DependencyProperty UpperCaseOnlyProperty = DependencyProperty.Register("UpperCaseOnly",
            typeof(bool), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(false, UpperCaseOnlyPropertyChangedCallback));

        /// <summary>
        /// Gets or sets a value indicating whether restrict the characters inputed to upper case only ones.
        /// </summary>
        /// <value><c>true</c> if restrict the characters inputed to upper case only; otherwise, <c>false</c>.</value>
        public bool UpperCaseOnly
        {
            get { return (bool)GetValue(UpperCaseOnlyProperty); }
            set { SetValue(UpperCaseOnlyProperty, value); }
        }

        /// <summary>
        /// Callback method for UpperCaseOnlyProperty.
        /// </summary>
        /// <param name="sender">The object that calls this method.</param>
        /// <param name="e">Event data for the event.</param>
        private static void UpperCaseOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMStringFieldEditor stringFieldEditor = sender as RMStringFieldEditor;

            // CharacterCasing covers typing in the text box. The masked input has no such setting
            // here, so its text is upper-cased after each change.
            if ((bool)e.NewValue == true)
            {
                stringFieldEditor.msiText.TextChanged += msiText_TextChanged;

                stringFieldEditor.txbText.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            }
            else
            {
                // Removing a handler that was never added has no effect, so false may be set
                // first.
                stringFieldEditor.msiText.TextChanged -= msiText_TextChanged;

                stringFieldEditor.txbText.CharacterCasing = System.Windows.Controls.CharacterCasing.Normal;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the msiText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void msiText_TextChanged(object sender, EventArgs e)
        {
            RMMaskedInput msi = sender as RMMaskedInput;
            // Upper-casing follows the current culture, so the result depends on the user's
            // locale.
            msi.Text = msi.Text.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
        }

        #endregion UpperCaseOnly

        #region IsValueTextBlack

        /// <summary>
        /// IsValueTextBlack property.
        /// </summary>
        public static readonly DependencyProperty IsValueTextBlackProperty = DependencyProperty.Register("IsValueTextBlack",
            typeof(bool), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(false, IsValueTextBlackPropertyChangedCallback));

        /// <summary>
        /// Gets or sets a value indicating whether use black for the text of text block.
        /// </summary>
        /// <value>
        /// <c>true</c> if use black for the text of text block; otherwise, <c>false</c>.
        /// </value>
        public bool IsValueTextBlack
        {
            get { return (bool)GetValue(IsValueTextBlackProperty); }
            set { SetValue(IsValueTextBlackProperty, value); }
        }

        /// <summary>
        /// Callback method for IsValueTextBlackProperty.
        /// </summary>
        /// <param name="sender">The object that calls this method.</param>
        /// <param name="e">Event data for the event.</param>
        private static void IsValueTextBlackPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMStringFieldEditor stringFieldEditor = sender as RMStringFieldEditor;

            // Only true applies the brush. Setting false later leaves the text black.
            if ((bool)e.NewValue == true && stringFieldEditor != null)
            {
                stringFieldEditor.txbText.Foreground = Brushes.Black;
            }
        }

        #endregion IsValueTextBlack

        #region IsSortAsDecimal

        /// <summary>
        /// IsSortAsDecimal property.
        /// </summary>
        public static readonly DependencyProperty IsSortAsDecimalProperty = DependencyProperty.Register("IsSortAsDecimal",
            typeof(bool), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sort as decimal.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is sort as decimal; otherwise, <c>false</c>.
        /// </value>
        public bool IsSortAsDecimal
        {
            get { return (bool)GetValue(IsSortAsDecimalProperty); }
            set { SetValue(IsSortAsDecimalProperty, value); }
        }

        #endregion IsSortAsDecimal

        #region TextWarpping

        /// <summary>
        /// TextWarpping property.
        /// </summary>
        public static readonly DependencyProperty TextWarppingProperty = DependencyProperty.Register("TextWarpping",
            typeof(bool), typeof(RMStringFieldEditor),
            new FrameworkPropertyMetadata(true, TextWarppingPropertyChangedCallback));

        /// <summary>
        /// Gets or sets a value indicating whether the text could warpping in the textblock.
        /// </summary>
        public bool TextWarpping
        {
            get { return (bool)GetValue(TextWarppingProperty); }
            set { SetValue(TextWarppingProperty, value); }
        }

        /// <summary>
        /// Callback method for TextWarppingProperty.
        /// </summary>
        /// <param name="sender">The object that calls this method.</param>
        /// <param name="e">Event data for the event.</param>
        private static void TextWarppingPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMStringFieldEditor stringFieldEditor = sender as RMStringFieldEditor;

            // Wrapping defaults to true, so only a change to false acts. Going back to true does
            // not restore wrapping.
            if ((bool)e.NewValue == false)
            {
                stringFieldEditor.msiText.TextWrapping = TextWrapping.NoWrap;
                stringFieldEditor.txbText.TextWrapping = TextWrapping.NoWrap;
            }
        }
        #endregion TextWarpping
        #endregion Properties
        #region Event Handlers
        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            RMButton btn = sender as RMButton;
            // The button's Tag carries the lock state and must already hold a bool. Each click
            // flips it.
            btn.Tag = !(bool)btn.Tag;
        }
        #endregion Event Handlers

        #region Functions

        /// <summary>
        /// Sets the focus to the editor when it's in edit mode.
        /// This occurs when a editable cell is ativated.
        /// </summary>
        public override void SetFocus()
        {
            // With no mask the text box is the visible input. With one, the masked input is. If
            // that control has not loaded yet, its text is selected when Loaded fires.
            if (string.IsNullOrEmpty(Mask))
            {
                SetProperFocus();
                if (txbText.IsLoaded)
                {
                    txbText.SelectAll();
                }
                else
                {
                    EventHelper.SubscribeOneShot(
                        handler => txbText.Loaded += handler,
                        handler => txbText.Loaded -= handler,
                        (sender, e) => txbText.SelectAll());
                }
            }
            else
            {
                SetProperFocus();
                if (msiText.IsLoaded)
                {
                    msiText.SelectAll();
                }
                else
                {
                    EventHelper.SubscribeOneShot(
                        handler => msiText.Loaded += handler,
                        handler => msiText.Loaded -= handler,
                        (sender, e) => msiText.SelectAll());
                }
            }
        }

        /// <summary>
        /// Sets cell value presenter mode when display the readonly value of a cell.
        /// It is used to design special displaying effect that doesn't exist when in editor mode.
        /// </summary>
        public override void SetCellValuePresenterMode()
        {
            // This is HideBorder plus borderfreeze. borderfreeze comes after the inputs in column
            // 2, so showing it draws it over them.
            txbText.BorderBrush = Brushes.Transparent;
            txbText.BorderThickness = new Thickness(0.0);
            msiText.BorderBrush = Brushes.Transparent;
            txbText.Background = Brushes.Transparent;
            msiText.Background = Brushes.Transparent;
            borderfreeze.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the border of the field.
        /// </summary>
        public override void HideBorder()
        {
            txbText.BorderBrush = Brushes.Transparent;
            txbText.BorderThickness = new Thickness(0.0);
            msiText.BorderBrush = Brushes.Transparent;
            txbText.Background = Brushes.Transparent;
            msiText.Background = Brushes.Transparent;
        }

        /// <summary>
        /// Check if the mask is for ip address.
        /// </summary>
        /// <param name="mask">The mask.</param>
        private static bool IsIpMask(string mask)
        {
            // Null or empty means no IP mask.
            if (string.IsNullOrEmpty(mask))
            {
                return false;
            }

            // The pattern is not anchored, so a mask holding the four number groups among other
            // text also counts.
            return regexIpMask.Match(mask).Success;
        }

        /// <summary>
        /// Validate the input value is a valid ip address.
        /// </summary>
        /// <param name="value">The value.</param>
        private static bool ValidateIpAddress(object value)
        {
            // Only the form is checked: four groups of one to three digits joined by dots, e.g.
            // 10.1.64.10. Null and blank values fail.
            if (value == null)
            {
                return false;
            }

            string ipString = value.ToString();

            if (string.IsNullOrWhiteSpace(ipString))
            {
                return false;
            }

            return regexIpAddress.Match(ipString).Success;
        }

        /// <summary>
        /// Handle the ValueChanged event of the ip mask input control
        /// and remove the leading 0 of the number string of the value.
        /// e.g. 010.1.064.10 will be changed to 10.1.64.10
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void msiText_ValueChanged(object sender, EventArgs e)
        {
            RMMaskedInput msiText = sender as RMMaskedInput;

            if (msiText.Value != null)
            {
                string valueString = msiText.Value.ToString();

                string newValueString = valueString;

                // Values without a dot are written back unchanged.
                if (!string.IsNullOrEmpty(valueString) && valueString.Contains("."))
                {
                    StringBuilder builder = new StringBuilder();

                    // Split keeps empty pieces, e.g. "10..5" gives "10", "", "5". They pass
                    // through untouched, so the number of dots is kept.
                    string[] numbers = valueString.Split('.');

                    if (numbers != null)
                    {
                        foreach (var number in numbers)
                        {
                            if (!string.IsNullOrEmpty(number))
                            {
                                // int.Parse drops leading zeros, so "064" becomes 64. A piece that
                                // is not all digits, or is too large for int, throws.
                                int value = int.Parse(number, CultureInfo.InvariantCulture);
                                builder.Append(value.ToString(CultureInfo.InvariantCulture));
                                builder.Append(".");
                            }
                            else
                            {
                                builder.Append(number);
                                builder.Append(".");
                            }
                        }
                    }

                    string builtString = builder.ToString();
                    newValueString = builtString.Remove(builtString.LastIndexOf('.'));
                }

                msiText.Value = newValueString;
            }
        }

        #endregion Functions

        private void SetProperFocus()
        {
            // The DataContext is expected to be a FieldBase. Editable fields focus txbText when
            // there is no mask and msiText when there is one. Otherwise the editor itself takes focus.
            FieldBase fb = DataContext as FieldBase;
            
            if (fb.IsEditable && string.IsNullOrEmpty(Mask))
            {
                txbText.Focus();
            }
            else if (fb.IsEditable)
            {
                msiText.Focus();
            }
            else
            {
                Focus();
            }
        }
    }
}
