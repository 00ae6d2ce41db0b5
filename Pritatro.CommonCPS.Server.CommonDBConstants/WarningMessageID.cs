namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Warnings that a job records; callers pass the number as the warning's type to
    /// WarningMessageConverter.OriginalToSource, where 0 is a warning shown as its resource's text,
    /// the kind every other caller writes. No caller shows other numbers, so the members are
    /// numbered in order.
    /// </summary>
    public enum WarningMessageID
    {
        RMC_CommentLength_Warning_For_ImportCSV,
    }
}
