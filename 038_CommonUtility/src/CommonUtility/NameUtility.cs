/*
 * Builds a save-as name by adding a local-time timestamp to a base name. It first strips any
 * timestamp the name already ends with, so repeated saves replace the old one instead of stacking.
 * The base name is cut so that the result stays within 50 characters.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace CommonUtility
{
    public static class NameUtility
    {
        /// <summary>
        /// Get the default codeplug name or lp pcak save as name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetDefaultSaveAsName(string name, bool needHundredsecond = true, bool needMillisecond = false)
        {
            string nowStr = string.Empty;
            if (needMillisecond)
            {
                nowStr = "yyMMdd_HHmmssffffff";
            }
            else if (needHundredsecond)
            {
                nowStr = "yyMMdd_HHmmssff";
            }
            else
            {
                nowStr = "yyMMdd_HHmmss";
            }

            // Each pattern character outputs exactly one character, so the timestamp lengths are
            // 19, 15 or 13. That gives base-name limits of 30, 34 or 36 and a result of at most 50
            // characters.
            int maxNameLen = 50 - nowStr.Length - 1;
            string baseName = string.Empty;

            name = name.Trim();
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException();
            }

            string newName;
            string now = DateTime.Now.ToString(nowStr, CultureInfo.InvariantCulture);

            // Finds the second-to-last underscore, because a timestamp holds one itself. In
            // "Plan_240105_093015" the index lands on 4, the tail "240105_093015" parses, and
            // "Plan" becomes the base. With only one underscore, the second search gives -1 and
            // the whole name is kept.
            int index = name.LastIndexOf("_", StringComparison.CurrentCulture);
            if (0 < index && index < name.Length)
            {
                index = name.LastIndexOf("_", index - 1, index, StringComparison.CurrentCulture);
            }

            if (0 < index && index < name.Length)
            {
                string time = name.Substring(index + 1);
                DateTime dt;
                // Any of the three formats counts as an old timestamp, whatever the current flags
                // are.
                if (DateTime.TryParseExact(time, "yyMMdd_HHmmssffffff", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                    || DateTime.TryParseExact(time, "yyMMdd_HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                    || DateTime.TryParseExact(time, "yyMMdd_HHmmssff", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    baseName = name.Substring(0, index);
                    if (baseName.Length > maxNameLen)
                    {
                        baseName = baseName.Substring(0, maxNameLen);
                    }
                    newName = baseName + "_" + now;
                }
                else
                {
                    baseName = name;
                    if (name.Length > maxNameLen)
                    {
                        baseName = name.Substring(0, maxNameLen);
                    }
                    newName = baseName + "_" + now;
                }
            }
            else
            {
                baseName = name;
                if (name.Length > maxNameLen)
                {
                    baseName = name.Substring(0, maxNameLen);
                }
                newName = baseName + "_" + now;
            }
            return newName;
        }
    }
}
