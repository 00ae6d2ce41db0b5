namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum PacIdentifier
    {
        PCR,
        TELTERA,
        CPS1,
        CPS2,
        CPS3,
        Cps,
        Wpm,
        MUR,
        Pac1,
        Pac2,
        Pac3,
        Invalid,
        DP,
        SP,
    }
}
