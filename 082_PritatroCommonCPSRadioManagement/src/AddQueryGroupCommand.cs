/*
 * Checks write access to the data-mining resource, asks the query-group service to add a group,
 * and returns that server-side group converted to its UI model.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    internal class AddQueryGroupCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            return ModelConverter.ToUiModel(ServiceContainer.Instance.QueryGroupService.AddQueryGroup());
        }
    }
}
