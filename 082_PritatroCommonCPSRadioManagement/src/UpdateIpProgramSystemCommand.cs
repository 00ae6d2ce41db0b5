using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Updates one field of an IP programming system; the work is EditIpProgramSystemCommand's,
    /// with the same parameters.
    /// </summary>
    class UpdateIpProgramSystemCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            return new EditIpProgramSystemCommand().Execute(paras);
        }
    }
}
