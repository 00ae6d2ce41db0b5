namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The data mining query fields an edit changes. No caller, comment or data shows their
    /// numbers, so the members are numbered in order.
    /// </summary>
    public enum DatamingQuerySummaryFieldType
    {
        Comment,
        Name,
        QueryCondition,
    }
}
