namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum LinkType
    {
        None,
        MSController,
        MSPeer,
        MSRepeat,
        Expected,
        Actual,
        Expected_Actual,
    }
}
