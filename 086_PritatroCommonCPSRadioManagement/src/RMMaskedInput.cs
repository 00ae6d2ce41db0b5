/*
 * Masked editor with its own default style and a TextWrapping property, plus extra key handling
 * and validation. Return pushes the Value and Text bindings to their sources. Ctrl+V, Ctrl+X and
 * Ctrl+Z are swallowed while the editor is read-only. ValidateFun can reject a value that the base
 * editor accepted. Focus forwards to the template's input text box once the template is applied.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Controls.Editors;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMMaskedInput : XamMaskedInput
    {
        private RMMaskedInputTextBox PART_InputTextBox;

        //Dependency property for TextWrapping
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(RMMaskedInput), new FrameworkPropertyMetadata(TextWrapping.NoWrap));

        static RMMaskedInput()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMMaskedInput), new FrameworkPropertyMetadata(typeof(RMMaskedInput)));
        }

        public RMMaskedInput()
        {
            PreviewKeyDown += RMMaskedInput_PreviewKeyDown;
            PreviewKeyUp += RMMaskedInput_PreviewKeyUp;
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        private void RMMaskedInput_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            // UpdateSource writes the current value even when the binding would otherwise update
            // later. A property with no binding is skipped.
            BindingExpression bindingExpressionForValue = GetBindingExpression(ValueProperty);
            if (bindingExpressionForValue != null)
            {
                bindingExpressionForValue.UpdateSource();
            }

            BindingExpression bindingExpressionForText = GetBindingExpression(TextProperty);
            if (bindingExpressionForText != null)
            {
                bindingExpressionForText.UpdateSource();
            }
        }

        private void RMMaskedInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl on its own passes this test. Ctrl+Shift+V, for example, fails the modifier
            // check and is not blocked.
            if (!IsReadOnly || Keyboard.Modifiers != ModifierKeys.Control)
            {
                return;
            }

            if (e.Key != Key.V && e.Key != Key.X && e.Key != Key.Z)
            {
                return;
            }

            e.Handled = true;
        }

        public Func<object, bool> ValidateFun { get; set; }

        /// <summary>
        /// Base validation runs first. When ValidateFun is null, whatever the base accepts is
        /// accepted.
        /// </summary>
        protected override bool ValidateCurrentValue(out Exception error)
        {
            if (!base.ValidateCurrentValue(out error))
            {
                return false;
            }

            return ValidateFun == null || ValidateFun(Value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_InputTextBox = GetTemplateChild("PART_InputTextBox") as RMMaskedInputTextBox;
        }

        /// <summary>
        /// Without override, this hides UIElement.Focus, so callers reach it only through an
        /// RMMaskedInput reference. It does nothing until OnApplyTemplate finds a matching part.
        /// </summary>
        public void Focus()
        {
            if (PART_InputTextBox != null)
            {
                PART_InputTextBox.Focus();
            }
        }
    }
}
