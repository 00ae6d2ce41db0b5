/*
 * Combines a color swatch and a free-text box so the user can type a color string that becomes the
 * nullable Color dependency property. Typing only updates IsEmpty. Pressing Return or losing focus
 * parses the text with ColorConverter, retrying with a leading "#" if the first parse fails, then
 * either sets Color or clears the entry. Other apply events only preview the parsed color on the
 * swatch. Changes to Color flow back through OnColorChanged into SetColor, which rewrites the text
 * and the swatch, and the _InternalColorSet flag stops that round trip from re-entering itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;
using System.Windows.Data;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents color-picker specific input group.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class ColorInputGroup : EditorInputGroup
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public ColorInputGroup()
        {
            // The swatch is added to Items before the text box; GetWatermarkBounds later shifts
            // the watermark past its width.
            _Swatch = new EditorColorSwatch();
            this.Items.Add(_Swatch);

            _ColorTextBox = new FreeTextEntryBox();
            _ColorTextBox.ApplyValue += new EventHandler(ColorTextBoxApplyValue);
            _ColorTextBox.RevertValue += new EventHandler(ColorTextBoxRevertValue);
            _ColorTextBox.TextChanged += new TextChangedEventHandler(ColorTextBoxTextChanged);
            _ColorTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(ColorTextBoxLostKeyboardFocus);
            _ColorTextBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _ColorTextBox.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            _ColorTextBox.BorderThickness = new Thickness();
            // A one-way binding makes the text box follow the group's IsReadOnly, while changes on
            // the text box never flow back to the group.
            Binding b = new Binding("IsReadOnly");
            b.Source = this;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            b.Mode = BindingMode.OneWay;
            _ColorTextBox.SetBinding(TextBox.IsReadOnlyProperty, b);
            this.Items.Add(_ColorTextBox);
        }
        #endregion

        #region Private Functions
        void ColorTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // IsEmpty tracks the raw text only, so unparseable text still counts as non-empty.
            this.IsEmpty = String.IsNullOrEmpty(_ColorTextBox.Text);
        }

        /// <summary>
        /// Revert is a no-op, so the typed text stays as it is.
        /// </summary>
        private void ColorTextBoxRevertValue(object sender, EventArgs e)
        {
        }

        private void ColorTextBoxLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Losing focus always commits. Empty text counts as valid and sets Color to null,
            // while unparseable text is wiped by ResetValue.
            if (!ApplyTextBoxValue(true))
            {
                this.ResetValue();
            }
        }

        protected override void ResetValue()
        {
            base.ResetValue();
            // The null check covers a call made while _ColorTextBox is still unassigned.
            if (_ColorTextBox != null)
                _ColorTextBox.Text = "";
        }

        private void ColorTextBoxApplyValue(object sender, EventArgs e)
        {
            // Only the Return key commits. Any other apply trigger previews on the swatch and
            // leaves invalid text in place, so partly typed input is not erased.
            bool commit = false;
            if (e is KeyEventArgs && ((KeyEventArgs)e).Key == Key.Return)
                commit = true;

            if (!ApplyTextBoxValue(commit))
            {
                if (e is KeyEventArgs && ((KeyEventArgs)e).Key == Key.Return)
                    this.ResetValue();
            }
        }
        #endregion

        #region Protected Functions
        #region ApplyTextBoxValue(bool)
        /// <summary>
        /// Returns true when the text is empty or parses. With applyValue set, the result is
        /// committed to Color; otherwise only the swatch previews it.
        /// </summary>
        private bool ApplyTextBoxValue(bool applyValue)
        {
            object color = null;
            bool invalidEntry = false;
            string colorText = _ColorTextBox.Text;
            if (!String.IsNullOrEmpty(colorText))
            {
                try
                {
                    color = ColorConverter.ConvertFromString(colorText);
                }
                catch
                {
                    invalidEntry = true;
                }
                // A bare hex such as "FF0000" is not a color name and fails the first parse, while
                // "#FF0000" parses. Text already starting with "#" is not retried.
                if (invalidEntry && !colorText.StartsWith("#"))
                {
                    // Only case that we had trouble with without adding # is R,G,B without A (alpha)
                    colorText = "#" + colorText;
                    invalidEntry = false;
                    try
                    {
                        color = ColorConverter.ConvertFromString(colorText);
                    }
                    catch
                    {
                        invalidEntry = true;
                    }
                }
            }

            if (!invalidEntry)
            {
                if (applyValue)
                {
                    // Empty text leaves color null, so committing empty text clears Color.
                    if (color is Color)
                    {
                        var c = (Color)color;
                        this.SetColor(c);
                    }
                    else
                    {
                        this.SetColor(null);
                    }
                }
                else
                {
                    // A preview of empty text leaves the swatch's previous brush in place.
                    if (color is Color)
                    {
                        this.SetSwatchColor((Color)color);
                    }
                }
            }

            return !invalidEntry;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Clicking anywhere in the group moves focus to the text box so typing can start at
            // once.
            if (!this._ColorTextBox.IsFocused)
                this._ColorTextBox.Focus();
            base.OnMouseDown(e);
        }

        #endregion

        private void SetColor(Color? newValue)
        {
            // Setting this.Color below raises OnColorChanged, which calls SetColor again; the flag
            // makes that nested call return immediately.
            if (_InternalColorSet)
                return;
            
            try
            {
                _InternalColorSet = true;
                if (this.Color != newValue)
                    this.Color = newValue;
                if(!newValue.HasValue)
                    _ColorTextBox.Text = "";
                else
                {
                    var c = this.GetColorStringValue(newValue.Value);
                    // The text is rewritten only when it differs, so matching input is not
                    // disturbed. After a rewrite, all of it is selected, so committing "Red" shows
                    // "#FF0000" fully highlighted when alpha editing is off.
                    if (_ColorTextBox.Text != c)
                    {
                        _ColorTextBox.Text = c;
                        _ColorTextBox.SelectionStart = 0;
                        _ColorTextBox.SelectionLength = _ColorTextBox.Text.Length;
                    }
                }
                this.SetSwatchColor(newValue);
            }
            finally
            {
                // Clearing the flag in finally keeps later updates working even if a setter
                // throws.
                _InternalColorSet = false;
            }
        }

        private String GetColorStringValue(Color value)
        {
            // For an sRGB color, Color.ToString yields the "#AARRGGBB" form, so alpha stays
            // visible and editable.
            if (this.EditColorAlphaComponent)
                return value.ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append("#");
            // X2 pads each byte to two hex digits, so R=10 becomes "0A". Alpha is omitted from the
            // text only; the Color value keeps the alpha that was parsed.
            sb.AppendFormat(null, "{0:X2}", value.R);
            sb.AppendFormat(null, "{0:X2}", value.G);
            sb.AppendFormat(null, "{0:X2}", value.B);
            return sb.ToString();
        }

        /// <summary>
        /// Null removes the brush. Otherwise a new SolidColorBrush is created on each call.
        /// </summary>
        private void SetSwatchColor(Color? newValue)
        {
            if(_Swatch!=null)
            {
                if (!newValue.HasValue)
                    _Swatch.ColorBrush = null;
                else
                    _Swatch.ColorBrush = new SolidColorBrush(newValue.Value);
            }
        }

        protected override Rect GetWatermarkBounds()
        {
            Rect bounds = base.GetWatermarkBounds();
            if (_Swatch != null && _Swatch.Visibility == Visibility.Visible)
            {
                // The watermark starts 4 units past the swatch. For example, a 16-wide swatch
                // moves it 20 right and narrows it by 20.
                double offset = _Swatch.RenderSize.Width + 4d;
                bounds.Width -= offset;
                bounds.X += offset;
            }
            return bounds;
        }
        #endregion

        #region Internal Implementation
        private FreeTextEntryBox _ColorTextBox;
        private EditorColorSwatch _Swatch;
        private bool _InternalColorSet;
        #endregion

        #region Color DependencyProperty
        /// <summary>
        /// Identifies the Color dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color?), typeof(ColorInputGroup), new UIPropertyMetadata(null, OnColorChanged));
        /// <summary>
        /// The static metadata callback forwards to the overridable instance method with typed old
        /// and new values.
        /// </summary>
        static void OnColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var g = o as ColorInputGroup;
            if (g != null)
                g.OnColorChanged((Color?)e.OldValue, (Color?)e.NewValue);
        }
        /// <summary>
        /// Called when Color property has been changed.
        /// </summary>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New Value</param>
        protected virtual void OnColorChanged(Nullable<Color> oldValue, Nullable<Color> newValue)
        {
            // External sets of Color refresh the text and swatch here. Sets made from inside
            // SetColor are swallowed by the _InternalColorSet guard.
            SetColor(newValue);
        }

        /// <summary>
        /// Gets or sets the value assigned to the editor.
        /// </summary>
        public Nullable<Color> Color
        {
            get
            {
                return (Nullable<Color>)GetValue(ColorProperty);
            }
            set
            {
                SetValue(ColorProperty, value);
            }
        }
        #endregion

        #region EditColorAlphaComponent DependencyProperty
        /// <summary>
        /// Gets or sets whether alpha color (transparancy) components should be editable.
        /// </summary>
        public bool EditColorAlphaComponent
        {
            get
            {
                // Defaults to false. It is read only when formatting text, while parsing accepts
                // an alpha component either way.
                return (bool)GetValue(EditColorAlphaComponentProperty);
            }
            set
            {
                SetValue(EditColorAlphaComponentProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="EditColorAlphaComponent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditColorAlphaComponentProperty = DependencyProperty.Register("EditColorAlphaComponent", typeof(bool), typeof(ColorInputGroup),
            new UIPropertyMetadata(false));
        #endregion
    }
}
