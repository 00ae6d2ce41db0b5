/*
 * Recovers a device by reusing the base command's update flow, which connects, lists, selects and
 * validates a device. It then asks the user to confirm before calling the recover command handler.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareRecoverDeviceCommand : PrepareUpdateCommandBase
    {
        public override OperationType OpType { get; } = OperationType.Recovery;

        public override UserOperationType UserOpType { get; } = UserOperationType.Recover;
        
        public PrepareRecoverDeviceCommand()
        {
            Title = Resources.RMC_Title_Recover;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Null here means the dialog was cancelled or no device was selected.
            var device = base.ExecuteCmd(paras) as DeviceUiModelIncludingApplicablePackages;

            if (device == null)
            {
                return null;
            }

            // Declining the warning returns null, the same as a cancelled selection.
            if (CpsInternalInstances.Interaction.ShowConfirmationDialog(RFResources.RECOVER_DEVICE_WARNING, Title))
            {
                return CommandHandlerFactory.GetCommandHandlerInstance().RecoverDeviceCommand.Execute(device);
            }

            return null;
        }
    }
}
