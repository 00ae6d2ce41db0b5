/*
 * Renames a group once the group service accepts the new name, and saves the change. It returns
 * true on success and false otherwise. A rejected name shows the service's message in a
 * notification dialog. An exception during validation or saving puts the old name back on the
 * local object.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class RenameGroupCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            Group group = paras[0] as Group;
            if(group==null)
            {
                return false;
            }
            string name = paras[1] as string;
            string oldName = group.Name;

            try
            {
                
                string msg = string.Empty;
                IGroupService groupService = ServiceContainer.Instance.GroupService;
                // Validation is given the group while it still has its old name, along with the
                // proposed name.
                if (!groupService.ValidateGroupName(group, name, out msg))
                {
                    Interaction.ShowNotificationDialog(msg, Resources.Validator_MessageBox_Caption);
                    return false;
                }

                group.Name = name;
                // The name is set before the update call, and the timestamp returned by the
                // service replaces the local one.
                group.Timestamp = groupService.UpdatedGroup(group);

                return true;
            }
            catch
            {
                // The exception is swallowed. Restoring oldName means a failed save does not leave
                // the new name on the local group.
                group.Name = oldName;
                return false;
            }
        }
    }

}
