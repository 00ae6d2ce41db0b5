/*
 * Helpers for Paradise tuning data. One reads a tuning version as hex text from a byte payload,
 * and the other tests whether a version string starts with one of two listed version prefixes.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace TALVINOR.Upgrade.Operations
{
    public static class UtilityMethods
    {
        private const int TUNING_VERSION_BYTEOFFSET = 1;
        private const int TUNING_VERSION_BYTELENGTH = 3;

        public const string TUNING_PATH_ISSUE_VERSION1 = "1000";  //It's the version of EXE1A & EXE 1B 
        public const string TUNING_PATH_ISSUE_VERSION2 = "1001";  //It's the version of EXE1C 
        /// <summary>
        /// Needs at least five bytes, then reads bytes 1 to 3 as two-digit lowercase hex. For
        /// example, {00,10,00,2A,..} gives "10002a". Short input, or any exception such as a null
        /// array, gives an empty string.
        /// </summary>
        public static string ReadTuningVersionForParadise(byte[] itemdata)
        {
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                if (itemdata.Length > 4)
                {
                    for (int i = TUNING_VERSION_BYTEOFFSET; i < TUNING_VERSION_BYTEOFFSET + TUNING_VERSION_BYTELENGTH; i++)
                    {
                        strBuilder.Append(Convert.ToString(itemdata[i], 16).PadLeft(2, '0'));
                    }
                }
            }
            catch
            {
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Compares only the first four characters with "1000" and "1001", so "10002a" returns
        /// true. A null string or one shorter than four characters returns false.
        /// </summary>
        public static bool CheckIfParadiseTuningPathFixupVersions(string ver)
        {
            List<string> issueVersions = new List<string>();
            issueVersions.Add(TUNING_PATH_ISSUE_VERSION1);
            issueVersions.Add(TUNING_PATH_ISSUE_VERSION2);

            if (ver == null || ver.Length < 4)
                return false;

            ver = ver.Substring(0, 4);
            if (issueVersions.Contains(ver))
                return true;

            return false;
        }
    }
}
