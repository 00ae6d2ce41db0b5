namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum PCRPasswordPolicy
    {
        None,
        ZeroTap,
        NONE,
        BASIC_PASSWORD_POLICY,
        ENHANCED_PASSWORD_POLICY,
        NoAction,
        RejectCommand,
        ARITHMETICChallenge,
        Read,
        ReadWrite,
        Nomadic,
        Simple,
        Official,
        Disable,
    }
}
