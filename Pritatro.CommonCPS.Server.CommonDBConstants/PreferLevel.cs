namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum PreferLevel
    {
        Level1,
        Level2,
        Level3,
        Level4,
        Prefer1,
        Prefer2,
        Prefer3,
        Prefer4,
        FirstPriorityList,
        SecondPriorityList,
        ThirdPriorityList,
        FourthPriorityList,
    }
}
