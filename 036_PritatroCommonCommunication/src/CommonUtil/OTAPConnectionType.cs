namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// How an over-the-air device is reached (ConnectionInfo.OtapConnectionType): the gateway
    /// network attachment read from the radio gives the first three; the battery kinds pick the
    /// firmware update path. Nothing shows the numbers, so the members are numbered in order.
    /// </summary>
    public enum OTAPConnectionType
    {
        InternalNetwork,
        DialUp,
        Networked,
        ShortBatteryFirmware,
        LongBatteryFirmware,
        LongBatterySoftware,
    }
}
