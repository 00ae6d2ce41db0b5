/*
 * Gives an RMMaskedInput a Command attached property. The change callback keeps one
 * MaskedInputEnterKeyDownCommandBehavior per control in a private attached property and passes
 * each new command to it. That behavior decides when the command runs.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class MaskedInputEnterKeyDown
    {
        /// <summary>
        /// The callback fires only when the effective value changes. Setting the same command twice
        /// does not call it again, and setting null before any command has been set creates no
        /// behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MaskedInputEnterKeyDown), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// This is private storage for the behavior. Only the callback uses it, which is what keeps
        /// one instance per control.
        /// </summary>
        private static readonly DependencyProperty MaskedInputEnterKeyDownCommandBehaviorProperty = DependencyProperty.RegisterAttached("MaskedInputEnterKeyDownCommandBehavior", typeof(MaskedInputEnterKeyDownCommandBehavior), typeof(MaskedInputEnterKeyDown), null);

        /// <summary>
        /// The first Command value creates the behavior; later changes update the stored behavior's
        /// command.
        /// </summary>
        private static void OnSetCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires an RMMaskedInput. Other elements throw
            // InvalidCastException.
            RMMaskedInput maskedInput = (RMMaskedInput)dependencyObject;
            MaskedInputEnterKeyDownCommandBehavior behavior = maskedInput.GetValue(MaskedInputEnterKeyDownCommandBehaviorProperty) as MaskedInputEnterKeyDownCommandBehavior;
            if (behavior == null)
            {
                behavior = new MaskedInputEnterKeyDownCommandBehavior(maskedInput);
                maskedInput.SetValue(MaskedInputEnterKeyDownCommandBehaviorProperty, behavior);
            }
            // A null value clears the behavior's command but keeps the behavior stored.
            behavior.Command = e.NewValue as ICommand;
        }


        public static ICommand GetCommand(RMMaskedInput maskedInput)
        {
            return maskedInput.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(RMMaskedInput maskedInput, ICommand command)
        {
            maskedInput.SetValue(CommandProperty, command);
        }

    }
}
