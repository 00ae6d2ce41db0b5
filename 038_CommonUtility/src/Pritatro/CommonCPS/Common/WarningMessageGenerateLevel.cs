namespace Pritatro.CommonCPS.Common
{
    /// <summary>
    /// The type WarningMessageConverter.OriginalToSource writes: All keeps the resource text whole
    /// (type 0, as the batch import writes the same warnings).
    /// </summary>
    public static class WarningMessageGenerateLevel
    {
        public const int All = 0;
    }
}
