/*
 * Deletes the query group passed in paras[0] after a write-access check. CanExecute allows this
 * only for a QueryGroup that has an ID, meaning one already stored on the server. If the group
 * still contains queries, the user is asked to confirm first. ExecuteCmd returns false when the
 * user declines and true after the service delete call.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteQueryGroupCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            UIModelBase queryGroup = paras[0] as QueryGroup;
            // A null result from the cast covers both a missing group and an argument of another
            // type.
            if (queryGroup == null || !queryGroup.ID.HasValue)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            // request user confirmation if there're queries in the to-delete query group.
            QueryGroup queryGroupToDelete = paras[0] as QueryGroup;

            IQueryGroupService qgService = ServiceContainer.Instance.QueryGroupService;

            int queryCount = qgService.GetQueryCount(ModelConverter.ToServerModel(queryGroupToDelete));
            // With a count of zero the dialog is skipped and the group is deleted straight away.
            if (queryCount > 0)
            {
                bool result = Interaction.ShowConfirmationDialog(Resources.RMC_QueryGroup_NonEmptyDeviceGroupDeletionConfirmation, Resources.RMC_Confirmation);
                if (!result)
                {
                    return false;
                }
            }

            qgService.DeleteQueryGroup(ModelConverter.ToServerModel(queryGroupToDelete));

            return true;
        }
    }
}
