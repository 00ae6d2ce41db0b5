namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Names of the shell regions that views export to and navigate in.
    /// </summary>
    public static class RegionNames
    {
        public const string MainRegion = "MainRegion";
        public const string MenuRegion = "MenuRegion";
    }
}
