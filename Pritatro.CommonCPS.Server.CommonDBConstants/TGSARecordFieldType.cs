namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum TGSARecordFieldType
    {
        TGSASITE_ID,
        TGSA_INDEX,
        TGSA_MONITOR,
        TGSA_PREEMPT,
    }
}
