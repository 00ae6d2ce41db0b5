using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Declares no members of its own; all behaviour comes from CommandBase.
    /// </summary>
    class UpdateIpProgramSystemCommand : CommandBase
    {
    }
}
