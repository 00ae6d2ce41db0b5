namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The way a job reaches a radio: over the air (IP), by RRP, wired (USB), or either of the
    /// first and the last, or Bluetooth (a single radio operation). The schedule job dialog
    /// compares the name with its options (ConnectionMethodToBoolConverter), so each has one name only. No caller shows their
    /// numbers, so they are numbered in order.
    /// </summary>
    public enum TransportPreference
    {
        OTA,
        RRP,
        Wired,
        WiredOrOTA,
        TcpIpOnly,
        TcpIpThenUsb,
        Bluetooth,
    }
}
