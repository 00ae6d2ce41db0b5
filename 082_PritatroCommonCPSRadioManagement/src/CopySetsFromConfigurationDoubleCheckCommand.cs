/*
 * Placeholder command that can always run; its execution goes through the base class's Execute and
 * simply returns true.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CopySetsFromConfigurationDoubleCheckCommand : CommandBase
    {
        public CopySetsFromConfigurationDoubleCheckCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        public override object Execute(params object[] paras)
        {
            return base.Execute(paras);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return true;
        }
    }
}
