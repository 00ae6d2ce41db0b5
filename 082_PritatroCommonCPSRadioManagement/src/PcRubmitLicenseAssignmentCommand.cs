
/*
 * Does nothing when executed and returns null; the base is built with two null arguments.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PcRubmitLicenseAssignmentCommand : CommandBase
    {
        public PcRubmitLicenseAssignmentCommand() : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return null;
        }
    }
}
