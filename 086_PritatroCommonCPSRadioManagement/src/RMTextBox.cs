using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// TextBox of defined style.
    /// </summary>
    public class RMTextBox : TextBox
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the RMTextBox class.
        /// </summary>
        static RMTextBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMTextBox), new FrameworkPropertyMetadata(typeof(RMTextBox)));
        }

        /// <summary>
        /// Raises the TextChanged event.
        /// </summary>
        /// <param name="e">TextChanged Event.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Initializes a new instance of the RMTextBox class.
        /// </summary>
        public RMTextBox()
        {
            // Pressing Return pushes the text to the source at once, rather than waiting for the
            // binding's own trigger, which for TextBox.Text is LostFocus by default.
            this.PreviewKeyUp += RMTextBox_PreviewKeyUp;
        }

        /// <summary>
        /// Pushes the text to the binding source when the Return key is released.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void RMTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var bindingExpression = GetBindingExpression(TextProperty);

                // Text without a binding has no expression, so there is nothing to push.
                if (bindingExpression != null)
                {
                    bindingExpression.UpdateSource();
                }
            }
        }

        #endregion Constructors
    }
}
