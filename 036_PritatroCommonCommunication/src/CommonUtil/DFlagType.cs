namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in the order
    /// their first users come in the build order.
    /// </summary>
    public enum DFlagType
    {
        IsDASTRO,
        RadioCentral_PublicSafety,
        RadioCentral_Commercial,
    }
}
