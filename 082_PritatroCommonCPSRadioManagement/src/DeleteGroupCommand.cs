/*
 * Deletes a device group through the shared group service, asking the user to confirm first when
 * the group still holds radios in normal work mode or has child groups.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteGroupCommand : CommandBase
    {
        /// <summary>
        /// Enabled only when the first parameter is a Group with an ID; paras must hold at least
        /// one element or indexing throws.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var group = paras[0] as Group;
            if (group == null || group.ID == null) return false;
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var group = paras[0] as Group;
            if (group != null && group.ID != null)
            {
                var service = ServiceContainer.Instance.GroupService;
                if (service.GetRadioCount(group.ID, WorkMode.Normal, true) > 0 ||
                    group.Children.Any())
                {
                    if (!Interaction.ShowConfirmationDialog(Resources.RMC_DeviceGroup_NonEmptyDeviceGroupDeletionConfirmation, Resources.RMC_Confirmation))
                    {
                        // Declining the confirmation returns false and leaves the group in place.
                        return false;
                    }
                }
                service.DeleteGroup((Guid)group.ID);
            }
            return true;
        }
    }
}
