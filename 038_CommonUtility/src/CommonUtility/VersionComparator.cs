/*
 * Orders version strings such as "R01.02.00". A null or empty string sorts first, and case and
 * dots are ignored. The characters after the first are compared ordinally, and the first character
 * only breaks ties. The same logic serves the static call, the IComparer interface and the
 * equality helper.
 */
using System.Collections;
using System;

namespace CommonUtility
{
    public class VersionComparator : IComparer
    {
        public static int CompareVersions(string version1, string version2)
        {
            int comparison = 0;

            // The checks run in this order. Two nulls give 0, and a null or empty version1 gives
            // -1 even when version2 is also empty. An empty version2 gives 1. Only then does a
            // length under 6 throw FormatException.
            if (version1 == null && version2 == null)
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(version1))
            {
                return -1;
            }
            else if (string.IsNullOrEmpty(version2))
            {
                return 1;
            }
            else if (version1.Length < 6 ||
                     version2.Length < 6)
            {
                throw new FormatException("Version format is not valid");
            }
            
            string cVersion1 = version1;
            string cVersion2 = version2;

            cVersion1 = cVersion1.ToLowerInvariant();
            cVersion2 = cVersion2.ToLowerInvariant();

            cVersion1 = cVersion1.Replace(".", "");
            cVersion2 = cVersion2.Replace(".", "");

            // Strings that are identical after lowercasing and removing dots return 0 without a
            // branch-character check.
            if (cVersion1 != cVersion2)
            {
                char wBranch1 = cVersion1[0];
                char wBranch2 = cVersion2[0];

                cVersion1 = cVersion1.Remove(0, 1);
                cVersion2 = cVersion2.Remove(0, 1);

                // For example, "R01.02.00" against "D01.02.00" gives "010200" on both sides. That
                // compares equal, so 'r' > 'd' decides and the result is 1.
                comparison = string.Compare(cVersion1, cVersion2, StringComparison.Ordinal);

                if (comparison == 0)
                {
                    if (wBranch1 < wBranch2)
                    {
                        comparison = -1;
                    }
                    else if (wBranch1 > wBranch2)
                    {
                        comparison = 1;
                    }
                }
            }

            return comparison;
        }

        public int Compare(object x, object y)
        {
            // An argument that is not a string throws InvalidCastException at this cast.
            return CompareVersions((string)x, (string)y);
        }

        public static bool Equals(string version1, string version2)
        {
            return CompareVersions(version1, version2) == 0 ? true : false;
        }
    }
}
