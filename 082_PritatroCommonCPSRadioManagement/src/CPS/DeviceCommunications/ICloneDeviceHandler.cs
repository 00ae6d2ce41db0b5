using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

    /// <summary>
    /// Clones a configuration into a device while keeping or editing the device's own identity.
    /// </summary>
    public interface ICloneDeviceHandler : IProgramDeviceHandler
    {
        IRadioIdentityFields RadioIdentityFields { get; }

        Configuration ExecuteProgramming(ProgramDeviceContext context);
    }
}
