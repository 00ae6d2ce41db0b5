using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Sent with the discovery callbacks (IDiscoveryServiceEvent) when a device connects or is
    /// lost; no caller reads a member of it.
    /// </summary>
    [Serializable]
    public class DeviceEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Sent with IDiscoveryServiceEvent.OnDeviceSwitchOver; no caller reads a member of it.
    /// </summary>
    [Serializable]
    public class SwitchOverEventArgs : EventArgs
    {
    }
}
