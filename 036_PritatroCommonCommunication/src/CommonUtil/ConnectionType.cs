using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// How a device is connected. Callers combine the kinds with |, so each takes one bit, in the
    /// order their first users come in the build order; nothing shows other numbers.
    /// </summary>
    [Flags]
    public enum ConnectionType
    {
        External_MDM = 1 << 0,
        IPCM1 = 1 << 1,
        DirectUSB = 1 << 2,
        OTAP = 1 << 3,
        Virtual = 1 << 4,
        Ethernet = 1 << 5,
        UsbHost = 1 << 6,
        UsbFencing = 1 << 7,
        USB = 1 << 8,
        BLE = 1 << 9,
        Satellite = 1 << 10,
        PCRRadio = 1 << 11,
    }
}
