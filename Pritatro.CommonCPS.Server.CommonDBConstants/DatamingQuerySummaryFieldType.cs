namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A data mining query field that an edit changes. No caller, comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum DatamingQuerySummaryFieldType
    {
        QueryCondition,
        Comment,
        Name
    }
}
