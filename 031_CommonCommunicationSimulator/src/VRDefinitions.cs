using System.IO;
using System.Reflection;

namespace Common.Communication.Simulator
{
    public static class VRDefinitions
    {
        public static readonly string VirtualDeviceFolderName = "VirtualRadios";
        /// <summary>
        /// Null when there is no entry assembly, for example under a test runner.
        /// </summary>
        static readonly public string BaseFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);

        /// <summary>
        /// Folder of this assembly, usable when BaseFolder is null.
        /// </summary>
        public static readonly string UTBaseFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly()?.Location);

        /// <summary>
        /// Null whenever BaseFolder is null; path builders check for an entry assembly before using
        /// it.
        /// </summary>
        public static string VirtualDeviceFolder = BaseFolder != null ? Path.Combine(BaseFolder, VirtualDeviceFolderName) : null;

        public static readonly int WriteTime = 6;
        public static readonly int ReadTime = 3;
        public static readonly int UpgradeTime = 48;
    }
}
