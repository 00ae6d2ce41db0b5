using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// What a device control request asks the radio to do.
    /// </summary>
    [Serializable]
    public class DeviceControlInputParams
    {
        public DeviceControlOperationType Operation { get; set; }
    }

    /// <summary>
    /// How the radio answered a device control request.
    /// </summary>
    [Serializable]
    public class DeviceControlOutputParams
    {
        public DeviceControlResult Result { get; set; }
    }

    /// <summary>
    /// The mode a radio is switched to (DeviceControlOperationType.SwitchModeToNormal /
    /// SwitchModeToKernel).
    /// </summary>
    public enum DeviceMode
    {
        Normal,
        Kernel,
    }
}
