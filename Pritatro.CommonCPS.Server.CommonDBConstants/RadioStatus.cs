namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Status of a radio record. The entity stores it as an int and a missing value reads as 0
    /// (RadioBase: GetValueOrDefault), which callers treat as no status (None); the other members
    /// are numbered in order.
    /// </summary>
    public enum RadioStatus
    {
        None,
        Modified,
        New,
        Ready,
        NotKnown,
        NotCheckedOut,
        Clean,
        Disabled,
        Potential,
        RadioStatusUnknown,
    }
}
