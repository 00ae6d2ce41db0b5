/*
 * Saves edits to a group after validating its name, and returns the group with its new timestamp,
 * or null.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class UpdateGroupCommand : CommandBase
    {
        public UpdateGroupCommand()
            : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var group = paras[0] as Group;
            if (group is null)
            {
                return null;
            }

            IGroupService groupService = ServiceContainer.Instance.GroupService;
            // An invalid name shows the validator's warning and returns null, and nothing is
            // saved.
            if (!groupService.ValidateGroupName(group, group.Name, out var warnString))
            {
                Interaction.ShowNotificationDialog(warnString, ResourceRepository.Resources.Validator_MessageBox_Caption);
                return null;
            }

            // The service's returned timestamp is stored on the same group instance, which is then
            // returned.
            group.Timestamp = groupService.UpdatedGroup(group);
            return group;
        }
    }
}
