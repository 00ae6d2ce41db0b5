using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// Lists the devices connected now.
    /// </summary>
    public interface IDeviceDiscovery
    {
        List<DeviceInfo> ListConnectedDevices(int preferredConnectionType);
    }
}
