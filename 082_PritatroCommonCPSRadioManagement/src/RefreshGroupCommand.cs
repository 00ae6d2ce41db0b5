/*
 * Returns the group tree freshly fetched from the singleton group service. It ignores its
 * parameters and shows nothing, so the caller must use the result.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Enumerable = System.Linq.Enumerable;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    
    internal class RefreshGroupCommand : CommandBase
    {        
        public RefreshGroupCommand()
            : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IGroupService groupService = ServiceContainer.Instance.GroupService;
            return groupService.GetGroupsTree();
        }
    }
}
