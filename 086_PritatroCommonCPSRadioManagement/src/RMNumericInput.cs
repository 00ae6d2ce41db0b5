/*
 * A numeric input that commits its value binding to the source when Enter is released and, while
 * read-only, swallows Ctrl+V, Ctrl+X and Ctrl+Z.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Controls.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMNumericInput : XamNumericInput
    {
        static RMNumericInput()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMNumericInput), new FrameworkPropertyMetadata(typeof(RMNumericInput)));
        }

        public RMNumericInput()
        {
            this.PreviewKeyDown += RMNumericInput_PreviewKeyDown;
            this.PreviewKeyUp += RMNumericInput_PreviewKeyUp;
        }

        private void RMNumericInput_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // binding is null when Value is not data-bound, and then nothing happens.
                BindingExpression binding = this.GetBindingExpression(ValueProperty);
                binding?.UpdateSource();
            }
        }

        private void RMNumericInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so with Shift or Alt also held the key passes
            // through.
            if (this.IsReadOnly && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.V || e.Key == Key.X || e.Key == Key.Z)
                {
                    e.Handled = true;
                }
            }
        }
    }
}
