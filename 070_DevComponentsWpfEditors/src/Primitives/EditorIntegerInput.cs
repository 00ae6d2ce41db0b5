using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfEditors.Primitives;
using DevComponents.WpfEditors.Utilities;
using System.Windows.Automation.Peers;


namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the integer editing primitive.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorIntegerInput : EditorNumericInput
    {
        /// <summary>
        /// Identifies the DisplayFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayFormatProperty =
            DependencyProperty.Register("DisplayFormat", typeof(string), typeof(EditorIntegerInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Set while the editor writes Value itself, so OnValueChanged skips the empty-state
        /// update, the input stack reset and the change notification that apply only to outside
        /// assignments.
        /// </summary>
        private bool _InternalValueAssignment = false;

        /// <summary>
        /// Gets or sets the display format of the interger value.
        /// </summary>
        [Category("Behavior")]
        public string DisplayFormat
        {
            get { return (string)GetValue(DisplayFormatProperty); }
            set { SetValue(DisplayFormatProperty, value); }
        }

        /// <summary>
        /// Identifies the MinValue dependency property.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(int), typeof(EditorIntegerInput),
                new FrameworkPropertyMetadata(Int32.MinValue, new PropertyChangedCallback(OnMinValueChanged)));
        private static void OnMinValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorIntegerInput editor = o as EditorIntegerInput;
            if (editor != null)
                editor.OnMinValueChanged((int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// Called when MinValue property is changed.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnMinValueChanged(int oldValue, int newValue)
        {
            // A MinValue of zero or more disables entering a minus sign.
            if (newValue >= 0)
                this.AllowsNegativeValue = false;
            else this.AllowsNegativeValue = true;

            // The comparison is false for a null Value, so an empty editor is left as it is.
            if (Value < newValue)
            {
                if (IsEmpty == false || (IsEmpty && AllowEmptyState == false))
                {
                    // While focused, the new limit is written into the typed text. Otherwise Value
                    // is assigned and coerced.
                    if (IsKeyboardFocused)
                        this.SetValueDirect(FormatNumber(newValue));
                    else this.SetValue(newValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible control value.
        /// </summary>
        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Identifies the MaxValue dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(EditorIntegerInput),
                new FrameworkPropertyMetadata(Int32.MaxValue, new PropertyChangedCallback(OnMaxValueChanged)));
        private static void OnMaxValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorIntegerInput editor = o as EditorIntegerInput;
            if (editor != null)
                editor.OnMaxValueChanged((int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// Called when MaxValue property is changed.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnMaxValueChanged(int oldValue, int newValue)
        {
            if (Value > newValue)
            {
                if (IsEmpty == false || (IsEmpty && AllowEmptyState == false))
                {
                    if (IsKeyboardFocused)
                        this.SetValueDirect(FormatNumber(newValue));
                    else this.SetValue(newValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum possible control value.
        /// </summary>
        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int?), typeof(EditorIntegerInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure |
                    FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsRender, 
                    new PropertyChangedCallback(OnValueChanged), new CoerceValueCallback(OnCoerceValue)));
        private static object OnCoerceValue(DependencyObject o, object value)
        {
            EditorIntegerInput editor = o as EditorIntegerInput;
            return editor.OnCoerceValue((int?)value);
        }
        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            EditorIntegerInput editor = o as EditorIntegerInput;
            if (editor != null)
                editor.OnValueChanged((int?)e.OldValue, (int?)e.NewValue);
        }
        /// <summary>
        /// Called when Value property value is being coerced.
        /// </summary>
        /// <param name="value">Value used for coercion</param>
        /// <returns>New coerced value</returns>
        protected virtual int? OnCoerceValue(int? value)
        {
            // A null becomes 0 only when the empty state is not allowed, and is then clamped, so
            // with MinValue 5 it ends as 5. Comparisons with null are false, so an allowed null
            // passes unchanged.
            if (AllowEmptyState == false && value.HasValue == false)
                value = 0;

            if (value < MinValue)
                value = MinValue;
            else if (value > MaxValue)
                value = MaxValue;

            return value;
        }
        /// <summary>
        /// Called when Value property is changed.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnValueChanged(int? oldValue, int? newValue)
        {
            if (!_InternalValueAssignment)
            {
                if (!newValue.HasValue)
                {
                    this.IsEmpty = true;
                }
                else
                {
                    if (IsEmpty)
                        IsEmpty = false;
                    // A value assigned from outside while focused ends the current typing without
                    // a notification.
                    if (IsKeyboardFocused)
                        TextInputComplete(false);
                }
                ResetInputStack();
                this.OnValueChanged();
            }
            // A disabled editor is re-measured whether or not the assignment was internal.
            if (!IsEnabled)
                this.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the integer value displayed by the control.
        /// </summary>
        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Identifies the Increment dependency property.
        /// </summary>
        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register("Increment", typeof(int), typeof(EditorIntegerInput),
                new FrameworkPropertyMetadata(1));

        /// <summary>
        /// Gets or sets the increment used to increase or decrease a numeric value. Value of the Increment property is ignored when property AutoValueIncreaseMode is changed in any way.
        /// </summary>
        public int Increment { get { return (int)GetValue(IncrementProperty); } set { SetValue(IncrementProperty, value); } }

        /// <summary>
        /// Returns normalized editor value as string.
        /// </summary>
        protected override string GetInputStringValue()
        {
            if (IsEmpty || Value == null)
                return "";

            return Value.Value.ToString();
        }
        /// <summary>
        /// Called when input stack is changed.
        /// </summary>
        protected override void OnInputStackChanged()
        {
            if (InputStack.Length > 0)
            {
                IsEmpty = false;
                // A lone minus sign is held as 0 until digits follow, and the render and measure
                // strings show "-" for it.
                if (InputStack == "-")
                {
                    SetValue(0, true);
                    return;
                }
                int i = int.Parse(InputStack);
                SetValue(i, true);
            }
            else
            {
                // Clearing all input leaves the editor empty when allowed, or sets 0 otherwise.
                if (this.AllowEmptyState)
                    IsEmpty = true;
                else SetValue(0, true);
            }
            
            base.OnInputStackChanged();
        }
        /// <summary>
        /// Determines whether passed string value represents valid numeric value.
        /// </summary>
        /// <param name="t">Tested string value.</param>
        /// <returns>true if string represents val numeric value.</returns>
        protected override bool IsNumeric(string t)
        {
            if (t.Length == 0)
                return false;
            // A single character must be a digit, so a lone "-" is not numeric here.
            if (t.Length == 1)
            {
                return t[0] >= '0' && t[0] <= '9';
            }
            int i = 0;
            return TryParse(t, out i);
        }
        /// <summary>
        /// Called when editor input accepts input key as valid input key.
        /// </summary>
        protected override void OnInputKeyAccepted()
        {
            CheckInputComplete(true);
            base.OnInputKeyAccepted();
        }
        private void CheckInputComplete(bool sendNotification)
        {
            int i = GetNextPredictedValue(Value);
            // Typing counts as complete when Value reaches MaxValue, when its text is at least as
            // long as both limits, or when one more digit would pass MaxValue. With MaxValue 100,
            // Value 15 predicts 150 and completes, but 9 predicts 90 and does not.
            if (Value == MaxValue || (ConvertToString(Value).Length >= ConvertToString(MaxValue).Length &&
                    ConvertToString(Value).Length >= ConvertToString(MinValue).Length) || i > MaxValue)
                TextInputComplete(sendNotification);
        }
        /// <summary>
        /// Predicts the value after one more typed digit: null gives 0, 0 gives 1, and 12 gives
        /// 120.
        /// </summary>
        private int GetNextPredictedValue(int? value)
        {
            string s = "";
            if (value == null)
                s = "0";
            else if (value == 0)
                s = "1";
            else
            {
                s = ConvertToString(value.Value) + "0";
            }

            int v = (value == null) ? 0 : value.Value;
            // If appending a digit overflows Int32, TryParse fails and sets v to 0, so the
            // prediction is 0.
            TryParse(s, out v);
            return v;
        }
        /// <summary>
        /// Called when editor loses keyboard focus.
        /// </summary>
        protected override void OnInputLostFocus()
        {
            ValidateValue();
            base.OnInputLostFocus();
        }
        /// <summary>
        /// Performs final value validation.
        /// </summary>
        protected virtual void ValidateValue()
        {
            // Comparisons with a null Value are false, so an empty editor is not changed.
            if (Value < MinValue && IsEmpty == false)
            {
                Value = MinValue;
                return;
            }
            if (Value > MaxValue && IsEmpty == false)
            {
                Value = MaxValue;
                return;
            }
        }

        internal bool TryParse(string s, out int value)
        {
            // Uses the active culture from EditorsSettings. NumberStyles.Number allows group
            // separators and a sign, so "1,000" parses where a comma is the group separator.
            IFormatProvider prov = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;
            if (prov != null)
                return Int32.TryParse(s, System.Globalization.NumberStyles.Number, prov, out value);
            return Int32.TryParse(s, out value);
        }

        internal string StripNonNumeric(string p)
        {
            string s = "";
            for (int i = 0; i < p.Length; i++)
            {
                // Keeps a minus only at the first position, then the first run of digits, and
                // stops at the next other character. "-12a34" gives "-12", and "ab12" gives "12".
                if ((p[i] >= '0' && p[i] <= '9') || (i == 0 && p[i] == '-'))
                    s += p[i].ToString();
                else if (s.Length > 0)
                    break;
            }

            return s;
        }

        /// <summary>
        /// Called when AllowEmptyState has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected override void OnAllowEmptyStateChanged(bool oldValue, bool newValue)
        {
            // Turning off the empty state re-coerces Value, so a null becomes 0 or the nearer
            // limit.
            if (newValue == false)
                this.CoerceValue(ValueProperty);

            base.OnAllowEmptyStateChanged(oldValue, newValue);
        }

        #region Value Management
        private void SetValue(int? i, bool raiseValueChanged)
        {
            this._InternalValueAssignment = true;
            // The finally block always clears the flag, even if an assignment throws.
            try
            {
                if (i != null)
                {
                    // While focused, an out-of-range value is not stored; only a redraw is
                    // requested, and the raw input stack is rendered instead.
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
                // Notifies when the value changes, or always when the caller forces it.
                bool raiseEvent = !(Value == i) || raiseValueChanged;
                Value = i;
                if (raiseEvent)
                    this.OnValueChanged();
                this.InvalidateMeasure();
                this.InvalidateVisual();
            }
            finally { this._InternalValueAssignment = false; }
        }
        private void SetValue(int? i)
        {
            SetValue(i, false);
        }
        #endregion

        /// <summary>
        /// Returns string used to measure the editor size.
        /// </summary>
        /// <returns>String used for measuring.</returns>
        protected override string GetMeasureString()
        {
            int? v = GetMeasureValue();
            string s = ConvertToString(v, true);
            // An empty editor measures with a one-character placeholder so it keeps some width.
            if (IsEmpty && AllowEmptyState)
                s = "T";
            else if (InputStack == "-")
            {
                if (v == 0)
                    s = "-";
            }

            // Out-of-range text typed while focused is measured as typed, matching what
            // GetRenderString shows.
            if (this.IsFocused && !string.IsNullOrEmpty(InputStack))
            {
                int val = 0;
                if (TryParse(InputStack, out val))
                {
                    if (val > this.MaxValue || val < this.MinValue)
                        return (InputStack);
                }
            }

            return s;
        }

        /// <summary>
        /// Returns string that is currently rendered on the screen(Forst format string is rendered as it as render string).
        /// </summary>
        /// <returns>String rendered on the screen.</returns>
        protected override string GetRenderString()
        {
            int? v = GetRenderValue();

            if (this.IsFocused && !string.IsNullOrEmpty(InputStack))
            {
                int val = 0;
                if (TryParse(InputStack, out val))
                {
                    if (val > this.MaxValue || val < this.MinValue)
                        return InputStack;
                }
            }

            if (InputStack == "-")
            {
                if (v == 0)
                    return "-";
            }
            if (IsEmpty && AllowEmptyState)
                return "";
            return ConvertToString(v, true);
        }

        /// <summary>
        /// Returns value that is being rendered by the editor. Override when editor renders different value to avoid control size flickering.
        /// </summary>
        /// <returns></returns>
        protected virtual int? GetRenderValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Returns value that is used for editor size measuring. Override when different value measuring is requred.
        /// </summary>
        /// <returns>Editor value.</returns>
        protected virtual int? GetMeasureValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Negates negatable value and returns true if value was changed.
        /// </summary>
        /// <returns>true if value was changed.</returns>
        protected override bool NegateValue()
        {
            // Negates only a non-empty, non-zero value while MaxValue is zero or more, and clamps
            // the result. With MinValue -5, 10 becomes -5.
            if (!IsEmpty && Value != null && (Value != 0 && MaxValue >= 0))
            {
                int val = -Value.Value;
                if (val < MinValue) val = MinValue;
                if (val > MaxValue) val = MaxValue;
                this.SetValueDirect(FormatNumber(val));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets inputs state.
        /// </summary>
        protected override void ResetValue()
        {
            // Resets to null when the empty state is allowed, otherwise to 0, then clamps.
            // Comparisons with null are false, so null stays null. With MinValue 5 and no empty
            // state the result is 5.
            int? newval = null;

            if (!AllowEmptyState)
                newval = 0;

            if (MinValue > newval)
                newval = MinValue;
            if (MaxValue < newval)
                newval = MaxValue;
            SetValue(newval);

            this.InvalidateMeasure();
            this.InvalidateVisual();
        }

        /// <summary>
        /// Writes through the input stack so the typed text and caret stay in sync. The flag is set
        /// only if it is clear, so a nested call leaves clearing it to the outer caller.
        /// </summary>
        private void SetValueDirect(string s)
        {
            bool useInternalValueAssignment = false;
            if (this._InternalValueAssignment == false)
            {
                this._InternalValueAssignment = true;
                useInternalValueAssignment = true;
            }
            try
            {
                if (SetInputStack(s))
                    SetInputPosition(InputStack.Length);
            }
            finally
            {
                if(useInternalValueAssignment)
                    _InternalValueAssignment = false;
            }
        }

        private string ConvertToString(int? i)
        {
            return ConvertToString(i, false);
        }
        private string ConvertToString(int? i, bool useFormat)
        {
            return ConvertToString(i, useFormat, false);
        }
        private string ConvertToString(int? i, bool useFormat, bool forceFormat)
        {
            if (i == null)
                return "";
            // Precedence gives: plain number when no format is forced and either no format is
            // requested or the editor has keyboard focus, or when DisplayFormat is null or empty;
            // otherwise DisplayFormat with the active culture.
            if (!forceFormat && (!useFormat || this.IsKeyboardFocused) || (DisplayFormat == null || DisplayFormat.Length == 0))
                return FormatNumber(i);
            IFormatProvider prov = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;
            if(prov != null)
                return i.Value.ToString(DisplayFormat, prov);
            return i.Value.ToString(DisplayFormat);
        }
        private string FormatNumber(int? i)
        {
            if (i == null)
                return "";
            IFormatProvider prov = EditorsSettings.GetActiveCulture().GetFormat(typeof(System.Globalization.NumberFormatInfo)) as IFormatProvider;
            if (prov != null)
                return i.Value.ToString(prov);
            return i.ToString();
        }

        /// <summary>
        /// Validates new input stack value.
        /// </summary>
        /// <param name="s">Validated value.</param>
        /// <returns>true if new input stack valid.</returns>
        protected override bool ValidateNewInputStack(string s)
        {
            if (s.Length > 0)
            {
                if (s == "-" && this.AllowsNegativeValue)
                    return true;
                int i = 0;
                if (TryParse(s, out i))
                {
                    // Rejects values above MaxValue only when MaxValue is zero or more, and below
                    // MinValue only when MinValue is negative. With MinValue 50, "1" is still
                    // accepted so "15" can be typed; the range is enforced later.
                    if ((i > MaxValue && MaxValue >= 0) || (i < MinValue && MinValue < 0))
                        return false;
                    return true;
                }
                return false;
            }
            return base.ValidateNewInputStack(s);
        }
        /// <summary>
        /// Increases current value by the Increment property amount. Use Increment dependency property to specify increment amount.
        /// </summary>
        public override void IncreaseValue()
        {
            // Stepping from empty starts at 0. A step past MaxValue from below stops at MaxValue:
            // MaxValue 10, Value 8 and Increment 5 give 10. A value already at MaxValue is not
            // changed.
            int newValue = Value != null ? (Value.Value + this.Increment) : 0;
            if (Value < MaxValue && newValue > MaxValue)
                newValue = MaxValue;
            if (newValue <= MaxValue)
            {
                if (IsEmpty && AllowEmptyState)
                    newValue = Math.Max(0, this.MinValue);
                SetValueDirect(FormatNumber(newValue));
                CheckInputComplete(false);
            }

            base.IncreaseValue();
        }

        /// <summary>
        /// Decrease current value by the Increment property amount. Use Increment dependency property to specify increment amount.
        /// </summary>
        public override void DecreaseValue()
        {
            int newValue = Value != null ? (Value.Value - Increment) : 0;
            // Stepping down from empty starts at 0, which is skipped when 0 is below MinValue.
            // There is no empty-state case here.
            if (Value > MinValue && newValue < MinValue)
                newValue = MinValue;
            if (newValue >= MinValue)
            {
                SetValueDirect(FormatNumber(newValue));
                CheckInputComplete(false);
            }

            base.DecreaseValue();
        }

        /// <summary>
        /// Gets the current value as string representation. The string is rendered based on the control focus state.
        /// </summary>
        [Browsable(false)]
        public virtual string Text
        {
            get
            {
                if (IsEmpty && this.AllowEmptyState == true)
                    return "";
                // Text always applies DisplayFormat, whatever the focus state.
                return ConvertToString(Value, true, true);
            }
        }

        /// <summary>
        /// Returns string representation of control displayed value.
        /// </summary>
        /// <returns>String representation of the control value.</returns>
        public override string ToString()
        {
            return Text;
        }
    }
}
