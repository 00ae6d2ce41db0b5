namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum AndOR
    {
        None,
        And,
        AND,
        OR,
        Or,
    }
}
