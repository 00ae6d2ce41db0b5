namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum IPProgramSystemType
    {
        Other,
        DMR3,
        LE,
        IPBased,
        TrboDataGateway,
        Mototrbo,
        ConventionalWake,
        Capacity_Max,
        Tait_MPT,
        MOTOTRBO,
        LTR,
        DMR,
    }
}
