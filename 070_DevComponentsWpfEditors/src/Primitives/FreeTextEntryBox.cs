using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Text box in which an editor's value is typed as free text. Enter and leaving the box raise
    /// ApplyValue (for Enter with the KeyEventArgs); Escape raises RevertValue.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FreeTextEntryBox : TextBox
    {
        public event EventHandler ApplyValue;
        public event EventHandler RevertValue;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ApplyValue?.Invoke(this, e);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                RevertValue?.Invoke(this, e);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            ApplyValue?.Invoke(this, e);
            base.OnLostKeyboardFocus(e);
        }
    }
}
