/*
 * Builds the editor in code as a three-column grid: the label, then a password box and a text box
 * sharing the middle column, then the eye toggle. The text box is bound to the field's Text. The
 * password box is kept in step by hand, through PasswordChanged one way and ShowFieldText the
 * other, because its Password is not bound. UpdateDisplay decides which of the two middle boxes
 * shows, and it runs again whenever the toggle or one of the display properties changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Editor of a password field: the label, the value in a password box, and an eye button that
    /// shows the value as text while it is pressed down. The field is the DataContext and its text
    /// is read and written through IStringEdit.
    /// </summary>
    public class RMPasswordFieldEditor : RMCellPresentableFieldEditor
    {
        public static readonly DependencyProperty IsEditorOnlyProperty = DependencyProperty.Register(
            "IsEditorOnly", typeof(bool), typeof(RMPasswordFieldEditor), new FrameworkPropertyMetadata(false, OnDisplayChanged));

        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(RMPasswordFieldEditor), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsShowingEyeButtonProperty = DependencyProperty.Register(
            "IsShowingEyeButton", typeof(bool), typeof(RMPasswordFieldEditor), new FrameworkPropertyMetadata(true, OnDisplayChanged));

        public static readonly DependencyProperty IsShowingHiddenSymbolProperty = DependencyProperty.Register(
            "IsShowingHiddenSymbol", typeof(bool), typeof(RMPasswordFieldEditor), new FrameworkPropertyMetadata(true, OnDisplayChanged));

        private readonly TextBlock tblLabel = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
        private readonly PasswordBox pwdValue = new PasswordBox();
        private readonly TextBox txtValue = new TextBox();
        private readonly ToggleButton btnEye = new ToggleButton { Content = "\U0001F441", Width = 24 };
        /// <summary>
        /// Set while ShowFieldText writes the password box, so that the PasswordChanged handler
        /// does not write the same text back into the field.
        /// </summary>
        private bool isUpdatingPassword;

        public RMPasswordFieldEditor()
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(pwdValue, 1);
            Grid.SetColumn(txtValue, 1);
            Grid.SetColumn(btnEye, 2);
            grid.Children.Add(tblLabel);
            grid.Children.Add(pwdValue);
            grid.Children.Add(txtValue);
            grid.Children.Add(btnEye);
            Content = grid;

            tblLabel.SetBinding(TextBlock.TextProperty, new Binding("Label") { Source = this });
            // The binding source is the DataContext, which is the field, and it updates on every
            // keystroke, so typing in the shown text box changes the field at once.
            txtValue.SetBinding(TextBox.TextProperty, new Binding("Text") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            pwdValue.PasswordChanged += (s, e) =>
            {
                if (!isUpdatingPassword && DataContext is IStringEdit field)
                {
                    field.Text = pwdValue.Password;
                }
            };
            DataContextChanged += (s, e) => ShowFieldText();
            // Text typed into the text box reaches the field through the binding. Copying it on to
            // the password box keeps the hidden box current for when the text box is hidden again.
            txtValue.TextChanged += (s, e) => ShowFieldText();
            btnEye.Checked += (s, e) => UpdateDisplay();
            btnEye.Unchecked += (s, e) => UpdateDisplay();
            // Applies the starting visibilities, because the property-changed callbacks run only
            // when a value moves away from its default.
            UpdateDisplay();
        }

        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public bool IsShowingEyeButton
        {
            get { return (bool)GetValue(IsShowingEyeButtonProperty); }
            set { SetValue(IsShowingEyeButtonProperty, value); }
        }

        /// <summary>
        /// True shows the value as hidden symbols until the eye button is pressed; false shows it
        /// as text.
        /// </summary>
        public bool IsShowingHiddenSymbol
        {
            get { return (bool)GetValue(IsShowingHiddenSymbolProperty); }
            set { SetValue(IsShowingHiddenSymbolProperty, value); }
        }

        public override void SetFocus()
        {
            // Focuses whichever value box is shown. IsVisible is also false before the editor is
            // displayed, and in that case the text box gets the focus.
            if (pwdValue.IsVisible)
            {
                pwdValue.Focus();
            }
            else
            {
                txtValue.Focus();
            }
        }

        public override void SetCellValuePresenterMode()
        {
            HideBorder();
        }

        public override void HideBorder()
        {
            pwdValue.BorderThickness = new Thickness(0);
            txtValue.BorderThickness = new Thickness(0);
        }

        private void ShowFieldText()
        {
            var field = DataContext as IStringEdit;
            // The equality check ends the round trip between TextChanged and PasswordChanged once
            // both boxes hold the same text. A null field text is written as an empty password.
            if (field != null && pwdValue.Password != field.Text)
            {
                isUpdatingPassword = true;
                pwdValue.Password = field.Text ?? string.Empty;
                isUpdatingPassword = false;
            }
        }

        private void UpdateDisplay()
        {
            // For example, with IsShowingHiddenSymbol false the text box shows whether or not the
            // toggle is checked; with it true, the text box shows only while the toggle is
            // checked.
            bool showText = btnEye.IsChecked == true || !IsShowingHiddenSymbol;
            txtValue.Visibility = showText ? Visibility.Visible : Visibility.Collapsed;
            pwdValue.Visibility = showText ? Visibility.Collapsed : Visibility.Visible;
            btnEye.Visibility = IsShowingEyeButton ? Visibility.Visible : Visibility.Collapsed;
            tblLabel.Visibility = IsEditorOnly ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// IsEditorOnly, IsShowingEyeButton and IsShowingHiddenSymbol share this callback, so a
        /// change to any one of them reapplies all four visibilities.
        /// </summary>
        private static void OnDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RMPasswordFieldEditor)d).UpdateDisplay();
        }
    }
}
