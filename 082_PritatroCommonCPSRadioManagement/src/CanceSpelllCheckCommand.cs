/*
 * Cancels the spell check that the shared SpellCheckReportor is running. The command is enabled
 * only while a check runs, and it checks that state again just before cancelling.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;

    internal class CanceSpelllCheckCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return SpellCheckReportor.GetInstance().IsRunning;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Running can end between CanExecute and execution, so cancel is requested only if a
            // check is still running.
            if (SpellCheckReportor.GetInstance().IsRunning)
            {
                SpellCheckReportor.GetInstance().CancelSpellChcek();
            }

            return true;
        }
    }
}
