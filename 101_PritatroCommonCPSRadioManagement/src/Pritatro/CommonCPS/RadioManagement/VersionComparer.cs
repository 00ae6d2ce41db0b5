/*
 * Compares two-digit major numbers taken from the second and third characters of two version
 * strings and says whether the candidate's number is at most the version's. Null, short or
 * unparsable input gives false.
 */
namespace Pritatro.CommonCPS.RadioManagement
{
    using System.Globalization;

    public static class VersionComparer
    {
        public static bool IsMajorVersionLowerOrEqual(string candidateVersion, string version)
        {
            try
            {
                if (candidateVersion == null || version == null || candidateVersion.Length < 3 || version.Length < 3)
                {
                    return false;
                }

                // Example: candidate "A07" and version "B05" give 7 and 5, so the result is false.
                int majorVersion = int.Parse(version.Substring(1, 2), CultureInfo.CurrentCulture);
                int candidateMajorVersion = int.Parse(candidateVersion.Substring(1, 2), CultureInfo.CurrentCulture);
                return candidateMajorVersion <= majorVersion;
            }
            catch
            {
                return false;
            }
        }
    }
}
