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
        /// The virtual radios' folder beside the program, or beside this assembly when there is no
        /// entry assembly.
        /// </summary>
        public static string VirtualDeviceFolder = Path.Combine(BaseFolder ?? UTBaseFolder, VirtualDeviceFolderName);

        public static readonly int WriteTime = 6;
        public static readonly int ReadTime = 3;
        public static readonly int UpgradeTime = 48;
    }
}
