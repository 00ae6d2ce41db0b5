/*
 * Implements a numeric editor for nullable doubles. Typed characters build up in the inherited
 * InputStack, are checked against MinValue, MaxValue and the decimal places implied by
 * DisplayFormat, and are parsed into the Value dependency property. Value can be null only while
 * AllowEmptyState is true; otherwise coercion turns null into 0 and clamps the value into range.
 * Changes that come from typing go through the private SetValue overloads, which set a flag so the
 * Value change callback keeps the input stack that produced them; outside assignments clear the
 * stack and may end text input. The step, negate and reset operations write formatted numbers back
 * into the input stack, and the render methods show raw input while it is partial or out of range
 * during focus and DisplayFormat otherwise.
 */
namespace DevComponents.WpfEditors.Primitives
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    #endregion

    [DesignTimeVisible(false)]

    public class EditorDoubleInput : EditorNumericInput
    {
        /// <summary>
        /// True only while SetValue(double?, bool) is assigning Value. OnValueChanged(double?,
        /// double?) checks it so that values coming from typing do not clear the input stack or end
        /// text input. It is reset in a finally block, so an exception cannot leave it set.
        /// </summary>
        private bool _InternalValueAssignment = false;

        #region DisplayFormat

        /// <summary>
        /// The default "N2" shows two decimals and, through GetNumberOfDecimalPlaces, also limits
        /// typed decimals to two. AffectsMeasure is set because the width of the formatted text
        /// changes with the pattern.
        /// </summary>
        public static readonly DependencyProperty DisplayFormatProperty =
                       DependencyProperty.Register("DisplayFormat", typeof(string), typeof(EditorDoubleInput),
                           new FrameworkPropertyMetadata("N2",
                               FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Gets or sets a display format pattern that is used to format the number when in LostFocus state.
        /// </summary>
        [Category("Behavior")]
        public string DisplayFormat
        {
            get { return (string)GetValue(DisplayFormatProperty); }
            set { SetValue(DisplayFormatProperty, value); }
        }

        #endregion

        #region MinValue Property

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(EditorDoubleInput),
                new FrameworkPropertyMetadata(double.MinValue,
                    new PropertyChangedCallback(OnMinValueChanged)));

        private static void OnMinValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorDoubleInput editor = o as EditorDoubleInput;
            if (editor != null)
                editor.OnMinValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called when MinValue property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMinValueChanged(double oldValue, double newValue)
        {
            // AllowsNegativeValue follows the sign of the minimum: a MinValue of 0 or more blocks
            // the minus key, and a negative one allows it.
            if (newValue >= 0)
                this.AllowsNegativeValue = false;
            else
                this.AllowsNegativeValue = true;

            // correct value
            if (Value < newValue)
            {
                // When empty state is allowed, an empty editor stays empty; otherwise the value is
                // raised to the new minimum. A null Value never reaches this branch, because a
                // lifted comparison with null is false.
                if (!IsEmpty || (IsEmpty && !this.AllowEmptyState))
                    Value = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value the EditorDoubleInput can have. Default value is double.MinValue.
        /// Related properties: AllowsNegativeValue that can be used to disallow negative values.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        #endregion

        #region MaxValue Property

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(EditorDoubleInput),
                new FrameworkPropertyMetadata(double.MaxValue,
                    new PropertyChangedCallback(OnMaxValueChanged)));

        private static void OnMaxValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorDoubleInput editor = o as EditorDoubleInput;
            if (editor != null)
                editor.OnMaxValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called when MaxValue property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMaxValueChanged(double oldValue, double newValue)
        {
            // correct value
            if (Value > newValue)
            {
                // Same rule as for MinValue: the value is lowered to the new maximum unless the
                // editor is empty with empty state allowed.
                if (!IsEmpty || (IsEmpty && !this.AllowEmptyState))
                    Value = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value the EditorDoubleInput can have. Default value is double.MaxValue.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        #endregion

        #region Value Property

        /// <summary>
        /// The type is nullable so the editor can be empty. Changes re-run measure, arrange and
        /// render because the displayed text depends on the value.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double?), typeof(EditorDoubleInput),
                new FrameworkPropertyMetadata((double?)null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange |
                    FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(OnValueChanged),
                    new CoerceValueCallback(OnCoerceValue)));

        private static object OnCoerceValue(DependencyObject o, object value)
        {
            return (o as EditorDoubleInput).OnCoerceValue((double?)value);
        }

        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorDoubleInput editor = o as EditorDoubleInput;
            if (editor != null)
                editor.OnValueChanged((double?)e.OldValue, (double?)e.NewValue);
        }

        /// <summary>
        /// Called when value needs to be coerced.
        /// </summary>
        /// <param name="value">Proposed value.</param>
        /// <returns>Resulting value.</returns>
        protected virtual double? OnCoerceValue(double? value)
        {
            // Null is kept only when AllowEmptyState is true and becomes 0 otherwise.
            // OnAllowEmptyStateChanged re-runs this coercion when empty state is switched off.
            if (!value.HasValue)
            {
                if (!AllowEmptyState)
                    value = 0;
            }

            // Clamps into range. With MinValue 0 and MaxValue 100, a proposed 150 becomes 100;
            // with MinValue 5 and no empty state, null becomes 0 and then 5. A null that is kept
            // compares false on both sides and passes through.
            if (value < MinValue)
                value = MinValue;
            else if (value > MaxValue)
                value = MaxValue;

            return value;
        }
        /// <summary>
        /// Called when value changes
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnValueChanged(double? oldValue, double? newValue)
        {
            // Only outside assignments take this path; changes from typing set
            // _InternalValueAssignment and keep their input stack.
            if (!_InternalValueAssignment)
            {
                if (!newValue.HasValue)
                {
                    IsEmpty = true;
                }
                else
                {
                    if (IsEmpty == true)
                        IsEmpty = false;
                    // If the editor has keyboard focus, an outside assignment ends the current
                    // text entry before the stack is cleared below.
                    if (this.IsKeyboardFocused == true)
                    {
                        TextInputComplete(false);
                    }
                }

                // Clearing the stack makes the next keystroke start a new number instead of
                // extending the text typed for the old value.
                ResetInputStack();
                OnValueChanged();
            }

            // Runs for both internal and outside changes, so a disabled editor remeasures for its
            // new text.
            if (!IsEnabled)
                InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the value of the EditorDoubleInput
        /// </summary>
        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        #endregion

        #region Increment Property

        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register("Increment", typeof(double), typeof(EditorDoubleInput),
                new FrameworkPropertyMetadata((double)1));

        /// <summary>
        /// Gets or sets the Increment.
        /// </summary>
        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        #endregion

        /// <summary>
        /// The inherited input code reads the current value as the Text string, which is formatted
        /// with DisplayFormat, or empty in allowed empty state.
        /// </summary>
        protected override string GetInputStringValue()
        {
            return Text;
        }

        #region Input

        /// <summary>
        /// The culture's decimal separator is accepted here only while the stack has none; other
        /// keys, including a second separator, go to the base check.
        /// </summary>
        protected override bool AcceptKeyPress(TextCompositionEventArgs e)
        {
            string separator = NumberDecimalSeparator;
            if (e.Text == separator && !InputStack.Contains(separator))
            {
                return true;
            }

            return base.AcceptKeyPress(e);
        }

        /// <summary>
        /// Turns the current input stack into Value after each edit. The partial entries "-", a
        /// lone separator, and "-" plus separator hold Value at 0 with a forced notification, while
        /// GetRenderString keeps showing the typed characters.
        /// </summary>
        protected override void OnInputStackChanged()
        {
            if (InputStack.Length > 0)
            {
                IsEmpty = false;
                if (InputStack == "-")
                {
                    SetValue(0, true);
                    return;
                }
                if (InputStack == NumberDecimalSeparator || InputStack == ("-" + NumberDecimalSeparator))
                {
                    SetValue(0, true);
                    return;
                }
                // The stack has passed ValidateNewInputStack, and it is parsed here with
                // EditorsSettings' culture, as TryParse uses.
                SetValue(double.Parse(InputStack, System.Globalization.NumberStyles.Number, EditorsSettings.GetActiveCulture()), true);
            }
            else if (AllowEmptyState)
            {
                // An empty stack empties the editor when that is allowed. Otherwise it sets 0,
                // which coercion may raise to MinValue.
                IsEmpty = true;
                SetValue(null);
            }
            else
            {
                SetValue(0);
            }

            base.OnInputStackChanged();
        }

        /// <summary>
        /// A single character counts only if it is an ASCII digit, so a lone sign or separator is
        /// not numeric. Longer strings are checked with double.TryParse and the current thread
        /// culture, not the EditorsSettings culture used by TryParse below.
        /// </summary>
        protected override bool IsNumeric(string t)
        {
            if (t.Length == 0)
                return false;

            if (t.Length == 1)
                return t[0] >= '0' && t[0] <= '9';

            double number = 0;
            return double.TryParse(t, out number);
        }

        protected override void OnInputKeyAccepted()
        {
            CheckInputComplete(true);
            base.OnInputKeyAccepted();
        }

        /// <summary>
        /// Ends text input once no further keystroke could give a valid stack, by testing two
        /// extensions. If a separator is already typed, both tests append "1"; otherwise one
        /// appends the separator and the other appends "0". Example: with DisplayFormat "N2" and
        /// stack "1.25", both tests are "1.251", which has three decimals and fails
        /// ValidateNewInputStack, so input completes.
        /// </summary>
        private void CheckInputComplete(bool sendNotification)
        {
            string inputWithZero = "";
            string inputWithOne = "";
            if (InputStack.Length > 0)
            {
                if (InputStack.Contains(NumberDecimalSeparator))
                {
                    inputWithZero = InputStack + "1";
                    inputWithOne = inputWithZero;
                }
                else
                {
                    inputWithZero = InputStack + NumberDecimalSeparator;
                    inputWithOne = InputStack + "0";
                }
            }
            // A lone sign or separator, or a stack that starts with the separator, counts as
            // unfinished and never completes input.
            if (InputStack == "-" || InputStack.StartsWith(NumberDecimalSeparator) || InputStack == ("-" + NumberDecimalSeparator))
                return;
            // Reaching MaxValue exactly also completes input; for example, stack "100" with
            // MaxValue 100.
            if (Value == MaxValue || (!ValidateNewInputStack(inputWithZero) && !ValidateNewInputStack(inputWithOne)))
            {
                TextInputComplete(sendNotification);
            }
        }

        protected override void OnInputLostFocus()
        {
            ValidateValue();
            base.OnInputLostFocus();
        }

        /// <summary>
        /// Clamps Value into MinValue..MaxValue when focus leaves the input. A null Value compares
        /// false on both sides and is left as it is.
        /// </summary>
        protected virtual void ValidateValue()
        {
            if (Value < MinValue)
                Value = MinValue;
            else if (Value > MaxValue)
                Value = MaxValue;
        }

        /// <summary>
        /// Switching empty state off re-coerces Value, so a null becomes 0 or the nearest bound.
        /// </summary>
        protected override void OnAllowEmptyStateChanged(bool oldValue, bool newValue)
        {
            if (!newValue)
                CoerceValue(ValueProperty);
            base.OnAllowEmptyStateChanged(oldValue, newValue);
        }

        /// <summary>
        /// Assigns a value produced by input. While the element has focus, an out-of-range number
        /// is not stored: the element only remeasures and redraws, and the render methods then show
        /// the raw stack. raiseValueChanged forces the notification even when the value is
        /// unchanged, as the partial entries in OnInputStackChanged need.
        /// </summary>
        private void SetValue(double? i, bool raiseValueChanged)
        {
            this._InternalValueAssignment = true;
            try
            {
                if (i.HasValue == true)
                {
                    if (i.Value < MinValue || i.Value > MaxValue)
                    {
                        if (this.IsFocused)
                        {
                            this.InvalidateMeasure();
                            this.InvalidateVisual();
                            return;
                        }
                    }
                }
                // Compared before the assignment, so an equal value sends no notification unless
                // one is forced.
                bool execute = Value != i || raiseValueChanged;
                Value = i;
                if (execute)
                    OnValueChanged();
                this.InvalidateMeasure();
                this.InvalidateVisual();
            }
            finally
            {
                this._InternalValueAssignment = false;
            }
        }

        private void SetValue(double? i)
        {
            SetValue(i, false);
        }

        protected override string GetMeasureString()
        {
            string s = GetRenderString();

            // In allowed empty state a single "T" is measured instead of the empty render string,
            // so the measured text is never empty.
            if ((IsEmpty == true || Value == null) && AllowEmptyState)
                s = "T";
            else if (InputStack == "-" && Value == 0)
                s = "-";
            else if ((InputStack == NumberDecimalSeparator || InputStack == ("-" + NumberDecimalSeparator)) && Value == 0)
                return InputStack;
            if (this.IsFocused == true && !string.IsNullOrEmpty(InputStack))
            {
                double d = 0;
                if (TryParse(InputStack, out d) == true)
                {
                    if (d > MaxValue || d < MinValue)
                        return InputStack;
                }
            }
            return s;
        }

        /// <summary>
        /// Picks the visible text in this order: an empty string for allowed empty state, the typed
        /// partial entries as they are, the raw stack when it parses to an out-of-range number
        /// while focused, and otherwise the value from ConvertToString.
        /// </summary>
        protected override string GetRenderString()
        {
            if (IsEmpty == true || Value == null)
            {
                if (AllowEmptyState)
                    return "";
            }
            if (InputStack == "-" && Value == 0)
            {
                return "-";
            }
            if ((InputStack == NumberDecimalSeparator || InputStack == ("-" + NumberDecimalSeparator)) && Value == 0)
                return InputStack;
            if (this.IsFocused == true && !string.IsNullOrEmpty(InputStack))
            {
                double d = 0;
                if (TryParse(InputStack, out d) == true)
                {
                    if (d > MaxValue || d < MinValue)
                        return InputStack;
                }
            }
            // With keyboard focus or no DisplayFormat, ConvertToString keeps the fraction the user
            // typed; otherwise DisplayFormat applies.
            return ConvertToString(Value, true);
        }
        #endregion

        /// <summary>
        /// Flips the sign through the input stack rather than through Value, so the result goes
        /// through SetInputStack like typed text. It does nothing for an empty or zero value or
        /// when MaxValue is negative. The negated number is clamped; for example, 50 with MinValue
        /// -20 becomes -20.
        /// </summary>
        protected override bool NegateValue()
        {
            if (IsEmpty != true && Value != null && Value != 0 && MaxValue >= 0 && Value != null)
            {
                double value = -(double)Value;
                if (value < MinValue)
                    value = MinValue;
                if (value > MaxValue)
                    value = MaxValue;
                this.SetValueDirect(FormatNumber(value));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Goes back to null, or to 0 when empty state is off, and then clamps. A null value
        /// compares false and stays null; with MinValue 5 and no empty state, the reset value is 5.
        /// </summary>
        protected override void ResetValue()
        {
            double? value = null;
            if (AllowEmptyState == false)
                value = 0;
            if (MinValue > value)
                value = MinValue;
            if (value > MaxValue)
                value = MaxValue;
            SetValue(value);
            base.InvalidateMeasure();
            base.InvalidateVisual();
        }

        /// <summary>
        /// Replaces the input stack with s and moves the caret to its end when SetInputStack
        /// accepts it.
        /// </summary>
        private void SetValueDirect(string s)
        {
            if (SetInputStack(s) == true)
            {
                SetInputPosition(InputStack.Length);
            }
        }

        /// <summary>
        /// Decides whether a candidate stack is allowed. The range checks are one-sided: a number
        /// above the maximum is refused only when MaxValue is 0 or more, and one below the minimum
        /// only when MinValue is negative. So with MinValue 10 the prefix "1" of "15" is still
        /// accepted, while with MaxValue 100 "1000" is refused. Empty strings are left to the base
        /// class.
        /// </summary>
        protected override bool ValidateNewInputStack(string s)
        {
            if (s.Length > 0)
            {
                // A lone minus is allowed only when negatives are; the lone-separator forms are
                // allowed as partial entries.
                if (s == "-" && AllowsNegativeValue)
                    return true;
                if (s == NumberDecimalSeparator || s == "-" + NumberDecimalSeparator)
                    return true;
                double d;
                if (TryParse(s, out d))
                {
                    if ((d > MaxValue && MaxValue >= 0) || (d < MinValue && MinValue < 0))
                        return false;
                    // The decimal limit is checked only when both the typed text and the formatted
                    // value contain a separator, so a DisplayFormat that shows no decimals leaves
                    // the count unchecked here. With "N2", "3.141" has three typed decimals
                    // against two and is refused.
                    string ds = ConvertToString(d, true, true);
                    if (s.Contains(NumberDecimalSeparator) && ds.Contains(NumberDecimalSeparator))
                    {
                        int decimalPlaces = GetNumberOfDecimalPlaces();
                        int inputDecimalPlaces = s.Substring(s.IndexOf(NumberDecimalSeparator) + 1).Length;
                        if (decimalPlaces > 0 && inputDecimalPlaces > decimalPlaces)
                            return false;
                    }
                    return true;
                }
                return false;
            }
            return base.ValidateNewInputStack(s);
        }

        /// <summary>
        /// Counts the decimals the display will show. With no DisplayFormat it uses the culture's
        /// NumberDecimalDigits; otherwise it formats a sample and counts the digits after the
        /// separator, so "N3" gives 11.111 and a count of 3. Returns 2 when no NumberFormatInfo is
        /// available.
        /// </summary>
        private int GetNumberOfDecimalPlaces()
        {
            if (string.IsNullOrEmpty(DisplayFormat) == true)
            {
                IFormatProvider f = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;

                if (f != null && f is System.Globalization.NumberFormatInfo)
                {
                    return (f as System.Globalization.NumberFormatInfo).NumberDecimalDigits;
                }
            }
            else
            {
                string ds = ConvertToString(11.111111111111, true, true);
                return ds.Substring(ds.IndexOf(NumberDecimalSeparator) + 1).Length;
            }

            return 2;
        }

        /// <summary>
        /// Parses with NumberStyles.Number and the EditorsSettings culture, so that culture's
        /// separators and a leading or trailing sign are accepted. Without a NumberFormatInfo it
        /// falls back to the current culture.
        /// </summary>
        internal bool TryParse(string s, out double value)
        {
            IFormatProvider f = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;

            if (f != null)
            {
                return double.TryParse(s, System.Globalization.NumberStyles.Number, f, out value);
            }

            return double.TryParse(s, out value);
        }

        /// <summary>
        /// Steps up by Increment, starting from 0 when Value is null. A step that overshoots from
        /// below is cut to MaxValue (9.5 plus 1 with MaxValue 10 gives 10); when Value already
        /// equals MaxValue the step is dropped. An empty editor with empty state allowed starts at
        /// the larger of 0 and MinValue instead.
        /// </summary>
        public override void IncreaseValue()
        {
            double v = ((Value != null) ? (double)Value : 0) + Increment;
            if (Value < MaxValue && v > MaxValue)
                v = MaxValue;
            if (v <= MaxValue)
            {
                if (IsEmpty == true && AllowEmptyState == true)
                {
                    v = Math.Max(0, MinValue);
                }
                // The number goes into the input stack as plain digits: StripNonNumeric removes
                // group separators from the formatted text, so "1,234.50" becomes "1234.50".
                SetValueDirect(StripNonNumeric(FormatNumber(v)));
                CheckInputComplete(false);
            }

            base.IncreaseValue();
        }

        /// <summary>
        /// Works like IncreaseValue but toward MinValue and without the empty-state start value;
        /// from null it steps down from 0.
        /// </summary>
        public override void DecreaseValue()
        {
            double v = ((Value != null) ? (double)Value : 0) - Increment;
            if (Value > MinValue && v < MinValue)
                v = MinValue;
            if (v >= MinValue)
            {
                SetValueDirect(StripNonNumeric(FormatNumber(v)));
                CheckInputComplete(false);
            }

            base.DecreaseValue();
        }

        #region Txt property and Helper Methods

        private string ConvertToString(double? d)
        {
            return ConvertToString(d, false, false);
        }
        private string ConvertToString(double? d, bool useFormat)
        {
            return ConvertToString(d, useFormat, false);
        }

        /// <summary>
        /// Converts the double to its optimal visual representation either using formatting or input format.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="useFormat">Specifies whether formatting is allowed.</param>
        /// <param name="forceDisplayFormat">Specifies whether the format is applied even if it is read-only state.</param>
        /// <returns></returns>
        private string ConvertToString(double? value, bool useFormat, bool forceDisplayFormat)
        {
            // Null becomes an empty string, whatever the flags are.
            if (value == null)
            {
                return "";
            }

            double d = 0;
            if (value != null)
                d = (double)value;

            string s = FormatNumber(d);

            // Unless forced, DisplayFormat is skipped while the keyboard is focused, when no
            // DisplayFormat is set, or when useFormat is false. The fraction the user typed is
            // then spliced in, so trailing zeros and a trailing separator stay visible. With no
            // DisplayFormat, stack "1.50" turns "1.5" into "1.50", and stack "2." turns "2" into
            // "2.".
            if (forceDisplayFormat == false)
            {
                if (DisplayFormat.Length == 0 || this.IsKeyboardFocused == true || useFormat == false)
                {
                    if (InputStack.Contains(NumberDecimalSeparator))
                    {
                        if (!s.Contains(NumberDecimalSeparator))
                            s += InputStack.Substring(InputStack.IndexOf(NumberDecimalSeparator));
                        else if (s.Substring(s.IndexOf(NumberDecimalSeparator)) != InputStack.Substring(InputStack.IndexOf(NumberDecimalSeparator)))
                            s = s.Substring(0, s.IndexOf(NumberDecimalSeparator)) + InputStack.Substring(InputStack.IndexOf(NumberDecimalSeparator));
                    }
                    return s;
                }
            }
            if (DisplayFormat.Length > 0)
            {
                try
                {
                    IFormatProvider f = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;
                    if (f != null)
                        s = d.ToString(DisplayFormat, f);
                    else
                        s = d.ToString(DisplayFormat);
                }
                catch
                {
                    // A pattern that double.ToString rejects falls back to the default form
                    // instead of throwing.
                    s = d.ToString();
                }
            }

            return s;
        }

        /// <summary>
        /// Uses DisplayFormat when it is set, and the EditorsSettings culture when that culture
        /// supplies a NumberFormatInfo. Unlike ConvertToString, it never looks at the input stack.
        /// </summary>
        private string FormatNumber(double d)
        {
            IFormatProvider f = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;
            if (f != null)
            {
                if (!string.IsNullOrEmpty(DisplayFormat))
                    return d.ToString(DisplayFormat, f);
                else
                    return d.ToString(f);
            }

            if (!string.IsNullOrEmpty(DisplayFormat))
                return d.ToString(DisplayFormat);
            return d.ToString();
        }

        /// <summary>
        /// Keeps the decimal separator, digits and a minus sign in first position. Characters
        /// before the first kept one are skipped, group separators after it are skipped, and any
        /// other character ends the scan; with a period separator, "$12.00" gives "12.00".
        /// </summary>
        internal string StripNonNumeric(string p)
        {
            string s = "";
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i].ToString() == NumberDecimalSeparator || (p[i] >= '0' && p[i] <= '9') || (i == 0 && p[i] == '-'))
                {
                    s += p[i].ToString();
                }
                else if (s.Length > 0)
                {
                    if (p[i].ToString() == NumberThousandsSeparator)
                        continue;
                    break;
                }
            }
            return s;
        }
        /// <summary>
        /// Read from the EditorsSettings culture on every access and not cached, so a culture
        /// change applies from the next keystroke.
        /// </summary>
        private string NumberDecimalSeparator
        {
            get
            {
                return EditorsSettings.GetActiveCulture().NumberFormat.NumberDecimalSeparator;
            }
        }
        private string NumberThousandsSeparator
        {
            get
            {
                return EditorsSettings.GetActiveCulture().NumberFormat.NumberGroupSeparator;
            }
        }
        /// <summary>
        /// Gets the Text of the double. This property is used by Accessibility framework to access text contents of editor.
        /// </summary>
        [Browsable(false)]
        public virtual string Text
        {
            // Formatted with DisplayFormat even while typing, unlike the render string, so
            // accessibility and GetInputStringValue see the display form.
            get
            {
                if (IsEmpty == true && AllowEmptyState == true)
                    return "";
                return ConvertToString(this.Value, true, true);
            }
        }
        #endregion

        /// <summary>
        /// Returns the same text that is drawn.
        /// </summary>
        public override string ToString()
        {
            return GetRenderString();
        }
    }
}
