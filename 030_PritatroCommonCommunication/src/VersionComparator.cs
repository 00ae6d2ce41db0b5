using System;
using System.Collections;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Comparator class.
    /// </summary>
    internal class VersionComparator : IComparer
    {
        /// <summary>
        /// Compares two version strings.
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        internal static int CompareVersions(string version1, string version2)
        {
            int result = 0;

            // Only two nulls compare equal. An empty or null version1 returns -1 even when
            // version2 is also empty, so "" against "" gives -1.
            if (version1 is null && version2 is null)
            {
                return 0;
            }

            if (version1 is null || version1 == string.Empty)
            {
                return -1;
            }

            if (version2 is null || version2 == string.Empty)
            {
                return 1;
            }

            const int versionNumberLength = 6;

            // The length is checked on the raw strings, before dots are removed.
            if (version1.Length < versionNumberLength || version2.Length < versionNumberLength)
            {
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.GdlVersionNumberWrongLength);
            }

            string format1 = version1;
            string format2 = version2;

            //normalize case
            format1 = format1.ToLowerInvariant();
            format2 = format2.ToLowerInvariant();

            //remove dots
            format1 = format1.Replace(".", "");
            format2 = format2.Replace(".", "");
            if (format1 != format2)
            {
                var answer = format1[0];
                var answer2 = format2[0];

                //remove the first char (type) as we are already comparing types and they may differ.
                format1 = format1.Remove(0, 1);
                format2 = format2.Remove(0, 1);

                // The type character has been dropped and case lowered, so "A06.70.00" and
                // "b06.70.00" tie here, and the first character then decides the result. The
                // comparison is ordinal, so fields need a fixed width: "10" sorts before "9".
                result = string.CompareOrdinal(format1, format2);

                if (result == 0)
                {
                    if (answer < answer2) //making sure that descending gets set before standard.
                    {
                        result = -1;
                    }
                    else if (answer > answer2)//making sure that standard gets set after descending.
                    {
                        result = 1;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares two version strings.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)

        {
            return CompareVersions((string)x, (string)y);
        }
    }

}
