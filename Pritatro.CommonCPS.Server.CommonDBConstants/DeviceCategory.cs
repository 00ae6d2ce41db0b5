namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The device category that a radio summary's product family number is compared with when
    /// all CMSC licenses are recovered. No caller, comment or data shows its number, so the
    /// members are numbered in order; None comes first, so a value never set reads None.
    /// </summary>
    public enum DeviceCategory
    {
        None,
        CMSC,
    }
}
