using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Utility
{
    /// <summary>
    /// Which test data the business logic runs on; None is the normal run. Caches are kept per
    /// mode.
    /// </summary>
    public enum TestModeEnum
    {
        None,
        PAC,
        FakeLOV,
    }

    /// <summary>
    /// Settings and version helpers shared by the business logic. A version may carry a leading
    /// release tag (R, B or D, as in "R01.02.03").
    /// </summary>
    public static class GlobalUtility
    {
        public static TestModeEnum FeatureTestMode { get; set; } = TestModeEnum.None;

        /// <summary>
        /// The version without its leading tag: "R01.02.03" gives "01.02.03". Null stays null.
        /// </summary>
        public static string RemoveVersionTag(this string version)
        {
            return version?.TrimStart('R', 'B', 'D', 'r', 'b', 'd');
        }

        /// <summary>
        /// The version without its tag and surrounding blanks.
        /// </summary>
        public static string TrimVersion(string version)
        {
            return RemoveVersionTag(version?.Trim());
        }

        /// <summary>
        /// Compares two versions by their numbers, tags ignored; an empty version is the lowest.
        /// Negative, zero or positive as first is below, equal to or above second.
        /// </summary>
        public static int CompareVersion(string first, string second)
        {
            return new BLVersion(TrimVersion(first)).CompareTo(new BLVersion(TrimVersion(second)));
        }
    }
}
