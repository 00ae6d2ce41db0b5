/*
 * An always-enabled command that clears the results held by the SpellCheckReportor singleton and
 * then returns true.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ClearSpellCheckResultsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {       
            SpellCheckReportor.GetInstance().ClearSpellCheckResults();
            return true;
        }        
    }
}
