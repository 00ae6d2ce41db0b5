namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    /// <summary>
    /// Category names under which the fill's performance measurements are logged.
    /// </summary>
    internal static class PerformanceOperations
    {
        public const string PerFileFillUpDown = "Fill Up/Down";
    }
}
