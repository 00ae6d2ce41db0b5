using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Base of the numeric inputs: digits are typed, the minus key starts or flips the sign and the
    /// Up and Down keys step the value.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorNumericInput : EditorInputBase
    {
        public static readonly DependencyProperty AllowsNegativeValueProperty =
            DependencyProperty.Register("AllowsNegativeValue", typeof(bool), typeof(EditorNumericInput), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether a negative value can be entered.
        /// </summary>
        public bool AllowsNegativeValue
        {
            get { return (bool)GetValue(AllowsNegativeValueProperty); }
            set { SetValue(AllowsNegativeValueProperty, value); }
        }

        protected virtual bool IsNumeric(string t)
        {
            if (t.Length == 0)
                return false;
            foreach (char c in t)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        protected override bool AcceptKeyPress(TextCompositionEventArgs e)
        {
            if (e.Text == "-")
            {
                // A minus flips the sign of an entered value, or starts a negative entry.
                if (!AllowsNegativeValue)
                    return false;
                if (!IsEmpty && NegateValue())
                    return false;
                return InputStack.Length == 0;
            }
            return IsNumeric(e.Text);
        }

        /// <summary>
        /// Negates the value; returns true if it changed.
        /// </summary>
        protected virtual bool NegateValue()
        {
            return false;
        }

        /// <summary>
        /// Increases the value by one step. Stepping ends the current entry.
        /// </summary>
        public virtual void IncreaseValue()
        {
            ResetInputStack();
        }

        /// <summary>
        /// Decreases the value by one step. Stepping ends the current entry.
        /// </summary>
        public virtual void DecreaseValue()
        {
            ResetInputStack();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && (e.Key == Key.Up || e.Key == Key.Down))
            {
                if (e.Key == Key.Up)
                    IncreaseValue();
                else
                    DecreaseValue();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
