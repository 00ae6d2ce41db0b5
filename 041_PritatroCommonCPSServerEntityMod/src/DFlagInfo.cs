using System;
using System.IO;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The dflag file beside the program: one DFlagType name a line, the flags this installation
    /// has. No file means no flag. (The file's name and form are not shown in the code: "dflag",
    /// one name a line, is taken.)
    /// </summary>
    public static class DFlagInfo
    {
        private static readonly string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dflag");

        public static bool IsDFlagExisted(DFlagType dft)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            return File.ReadAllLines(filePath).Any(line => string.Equals(line.Trim(), dft.ToString(), StringComparison.Ordinal));
        }
    }
}
