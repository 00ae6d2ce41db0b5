/*
 * Moves one radio to a group on the server and updates the local copies with the result. The radio
 * comes from the first argument and the group from the third. A group without an ID counts as no
 * group. The returned radio is sent to the view cache and then copied into the caller's radio
 * object.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveDeviceCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            RadioBase radio = paras[0] as RadioBase;
            Group group = paras[2] as Group;
            // After this step, group is either null or has an ID, so the test below picks the
            // branch with a real group.
            if(group!=null)
            {
                if(!group.ID.HasValue)
                {
                    group = null;
                }
            }
            IDeviceService deviceService = ServiceContainer.Instance.RadioService;
            RadioBase rst;
            if (group != null && group.ID.HasValue)
            {
                rst = ModelConverter.ToUiModel(deviceService.MoveDeviceToGroup(
                ModelConverter.ToServerModel(radio), group));
            }
            else
            {
                // With no usable group, the device service is called with a null group.
                rst = ModelConverter.ToUiModel(deviceService.MoveDeviceToGroup(ModelConverter.ToServerModel(radio), null));
            }
            // The view cache receives the converted result, and CopyFrom then updates the original
            // radio in place, so code holding that object sees the new state.
            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { rst }); 
            radio.CopyFrom(rst);
            return null;
        }
    }

}
