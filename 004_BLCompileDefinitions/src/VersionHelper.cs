using System;
using BL.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Definitions
{
    /// <summary>
    /// Version texts of layouts and callbacks: "X" (one version, or from X on), "X-Y" (X to Y,
    /// both included), "X-" (from X on), "-Y" (up to Y) and "" (every version). Tags such as the
    /// leading R are ignored.
    /// </summary>
    public static class VersionHelper
    {
        public static bool IsRangeVersion(string version)
        {
            return !string.IsNullOrEmpty(version) && version.Contains("-");
        }

        public static string GetStartVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return string.Empty;
            }
            int dash = version.IndexOf('-');
            return GlobalUtility.TrimVersion(dash < 0 ? version : version.Substring(0, dash));
        }

        /// <summary>
        /// The upper bound of a range; empty when there is none, and for a single version.
        /// </summary>
        public static string GetEndVersion(string version)
        {
            if (!IsRangeVersion(version))
            {
                return string.Empty;
            }
            return GlobalUtility.TrimVersion(version.Substring(version.IndexOf('-') + 1));
        }

        /// <summary>
        /// A single version matches only itself; a range matches the versions in it.
        /// </summary>
        public static bool IsMatched(string version, string target)
        {
            if (IsRangeVersion(version))
            {
                return IsMatchedVersion(version, target);
            }
            return GlobalUtility.CompareVersion(version, target) == 0;
        }

        /// <summary>
        /// A single version matches itself and every later one; a range matches the versions in
        /// it; an empty version matches all.
        /// </summary>
        public static bool IsMatchedVersion(string version, string target)
        {
            if (string.IsNullOrEmpty(version))
            {
                return true;
            }
            var ver = new BLVersion(GlobalUtility.TrimVersion(target));
            string end = GetEndVersion(version);
            return ver >= new BLVersion(GetStartVersion(version))
                && (end.Length == 0 || ver <= new BLVersion(end));
        }

        public static bool IsNotMatchedVersion(string version, string target)
        {
            return !IsMatchedVersion(version, target);
        }

        /// <summary>
        /// True when the baseline version lies in the version's range.
        /// </summary>
        public static bool IsBaselineVersion(string version, string baselineVersion)
        {
            return IsMatchedVersion(version, baselineVersion);
        }

        /// <summary>
        /// True when both start at the same version. The callbacks of one field are kept newest
        /// start first and the first that matches wins, so a later start overrides an earlier
        /// range; only two that start together can't be told apart (an empty version starts
        /// before all).
        /// </summary>
        public static bool IsVersionOverlapped(string first, string second)
        {
            return GlobalUtility.CompareVersion(GetStartVersion(first), GetStartVersion(second)) == 0;
        }

        public static bool IsEqual(BLVersion first, BLVersion second)
        {
            return first == second;
        }
    }
}
