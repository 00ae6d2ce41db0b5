using System.IO;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// File helpers.
    /// </summary>
    public static class FileIO
    {
        /// <summary>
        /// Writes the content to a new temporary file and gives its path; the caller deletes the
        /// file when done with it.
        /// </summary>
        public static string GerenateTemperaryFile(byte[] content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, content ?? new byte[0]);
            return path;
        }

        /// <summary>
        /// Gives the whole content of the file; a missing or unreadable file throws.
        /// </summary>
        public static byte[] ReadFile(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}
