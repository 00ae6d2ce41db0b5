using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// Reads a device into a new archive.
    /// </summary>
    public interface IReadDeviceHandler : IDeviceCommunicationHandler
    {
        bool ExecuteReading(PasswordContext passwordContext);
    }
}
