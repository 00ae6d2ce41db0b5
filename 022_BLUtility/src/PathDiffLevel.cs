namespace BL.Utility
{
    /// <summary>
    /// Level at which a compare of two settings blocks found a difference (PBAComparePathResult):
    /// a partition, a block, a field, or an entry only logged. No caller shows numbers, so they are
    /// numbered in order.
    /// </summary>
    public enum PathDiffLevel
    {
        Partition,
        Block,
        Field,
        Log,
    }
}
