namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Telephony support mode of a PCR firmware (shown as Yes for On, No otherwise); packages store
    /// it as an int (FirmwareMode).
    /// </summary>
    public enum FirmwareMode
    {
        Off,
        On,
        Virtual
    }
}
