using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Common;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Firmware
{
    /// <summary>
    /// Lets the user pick the device whose firmware is updated; Select and Cancel act as in the
    /// select-device dialog.
    /// </summary>
    public class UpdateDeviceViewModel : SelectDeviceViewModel
    {
        public UpdateDeviceViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, UpdateDeviceContext context)
            : base(eventAggregator, commandHandler, context)
        {
        }
    }
}
