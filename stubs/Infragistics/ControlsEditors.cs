// Stand-in for Infragistics.Controls.Editors: XamMaskedInput, XamNumericInput, XamDateTimeInput
// and ValueConstraint. Plain controls that hold Value and Text and raise ValueChanged.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors
{
    /// <summary>
    /// Text is never formatted or checked against Mask here, unlike Infragistics, where the mask
    /// shapes the text.
    /// </summary>
    public class XamMaskedInput : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(XamMaskedInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((XamMaskedInput)d).ValueChanged?.Invoke(d, EventArgs.Empty)));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(XamMaskedInput),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((XamMaskedInput)d).TextChanged?.Invoke(d, EventArgs.Empty)));

        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(XamMaskedInput), new FrameworkPropertyMetadata(null));

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsReadOnly { get; set; }

        public string Mask
        {
            get => (string)GetValue(MaskProperty);
            set => SetValue(MaskProperty, value);
        }

        public event EventHandler ValueChanged;

        public event EventHandler TextChanged;

        /// <summary>Selects the whole text; this plain input keeps no selection.</summary>
        public void SelectAll()
        {
        }

        /// <summary>True when the current value is acceptable; this plain input accepts any value.</summary>
        protected virtual bool ValidateCurrentValue(out Exception error)
        {
            error = null;
            return true;
        }
    }

    public class XamNumericInput : XamMaskedInput
    {
        /// <summary>
        /// Only stored: a Value outside MinInclusive or MaxInclusive is neither clamped nor
        /// flagged, unlike Infragistics, which reports such a value as invalid.
        /// </summary>
        public ValueConstraint ValueConstraint { get; set; }

        public object SpinIncrement { get; set; }
    }

    public class XamDateTimeInput : XamMaskedInput
    {
    }

    public class ValueConstraint
    {
        public object MinInclusive { get; set; }

        public object MaxInclusive { get; set; }
    }
}

namespace Infragistics.Controls.Editors.Primitives
{
    public class MaskedInputTextBox : TextBox
    {
    }
}
