using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// Keeps the identity of the device being cloned, or lets the user edit it.
    /// </summary>
    public interface ICloneRadioIdentityHandler
    {
        void PreserveRadioIdentity(ProgramDeviceContext context);

        void EditRadioIdentity(ProgramDeviceContext context);
    }
}
