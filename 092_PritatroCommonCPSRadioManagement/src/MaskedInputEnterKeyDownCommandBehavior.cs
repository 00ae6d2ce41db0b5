/*
 * Attaches to an RMMaskedInput and runs the command the behavior base holds on each KeyDown whose
 * key is Enter. Other keys do nothing.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Runs the command when Enter is pressed in the masked input.
    /// </summary>
    public class MaskedInputEnterKeyDownCommandBehavior : CommandBehaviorBase<RMMaskedInput>
    {
        public MaskedInputEnterKeyDownCommandBehavior(RMMaskedInput maskedInput)
            : base(maskedInput)
        {
            // The handler is subscribed here, so the behavior reacts from construction on.
            maskedInput.KeyDown += MaskedInput_KeyDown;
        }

        private void MaskedInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ExecuteCommand();
            }
        }
    }
}
