using System;
using System.Collections.Generic;

namespace Pritatro.Common.Communication.DeviceDiscovery
{
    public enum DeviceDetectorType
    {
        Virtual,
    }

    public enum DevPnPAction
    {
        DEV_ATTACHED,
        DEV_DETACHED,
    }

    /// <summary>
    /// A plug-and-play notification of the system, handed to every device detector.
    /// </summary>
    public class OriginalPnPMsg
    {
    }

    /// <summary>
    /// Radios attached or detached, with their profiles.
    /// </summary>
    public class DeviceMsgEventArgs : EventArgs
    {
        public DeviceMsgEventArgs()
        {
            RadioInfoSet = new List<IRadioProfile>();
        }

        public DevPnPAction PnPAction { get; set; }

        public List<IRadioProfile> RadioInfoSet { get; private set; }
    }

    public delegate void DeviceEventHandler(object sender, DeviceMsgEventArgs e);

    /// <summary>
    /// Finds radios of one kind and reports them as they come and go.
    /// </summary>
    public interface IDeviceDetector
    {
        event DeviceEventHandler deviceAttached;

        event DeviceEventHandler deviceDetached;

        DeviceDetectorType DetectorType { get; }

        bool Start();

        void Stop();

        bool DeviceChanged(OriginalPnPMsg pnpMsg);
    }

    /// <summary>
    /// Base of the radio profiles that detectors report.
    /// </summary>
    public abstract class RadioProfileBase : IRadioProfile
    {
        public string PID { get; set; }

        public RadioType RadioType { get; set; }

        public abstract string RadioIdString { get; }
    }
}
