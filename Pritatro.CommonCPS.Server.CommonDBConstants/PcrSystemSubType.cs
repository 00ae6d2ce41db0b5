namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Sub type of a PCR (DMR3) system, stored as the system's DMR3FNEType. No caller, comment or
    /// data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum PcrSystemSubType
    {
        NON_EMERALD,
        DMR_EMERALD,
        PCC,
    }
}
