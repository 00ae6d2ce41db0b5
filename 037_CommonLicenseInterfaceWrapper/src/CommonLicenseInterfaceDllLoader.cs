/*
 * Makes the native licensing assembly loadable. The first Load call hooks the app domain's
 * AssemblyResolve event and puts the bitness-specific folder beside this assembly at the front of
 * PATH. The resolver then loads the one assembly it recognizes from that folder, passing the
 * expected hash for the current bitness.
 */
using System;
using System.Linq;
using System.Configuration.Assemblies;
using System.IO;
using System.Reflection;

namespace CommonLicenseInterfaceWrapper
{
    public class CommonLicenseInterfaceDllLoader
    {
        private const string PathVariable = "PATH";

        private static bool loaded;
        /// <summary>
        /// Filled by GetPlatformSpecificDependencyPath, which Load calls before registering the
        /// handler and which the handler calls again before each load.
        /// </summary>
        private static byte[] hashDll;

        internal static void Load() {

            // The loaded flag is checked and set inside the lock, so concurrent first uses
            // register the handler and the PATH entry once.
            lock (PathVariable)
            {
                if (loaded) return;

                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
                AddEnvironmentPaths(GetPlatformSpecificDependencyPath());
                loaded = true;
            }
        }

        private static string GetPlatformSpecificDependencyPath()
        {
            string platformDependency;

            if (Environment.Is64BitProcess)
            {
                platformDependency = "64";
                hashDll = new byte[] { 0x5B, 0x40, 0x73, 0xFA, 0x4F, 0x6A, 0x9B, 0x38, 0x05, 0x1E, 0x79, 0xC0, 0xD0, 0x96, 0x20, 0x58 };
            }
            else
            {
                platformDependency = "32";
                hashDll = new byte[] { 0xF1, 0x05, 0xDF, 0x42, 0x25, 0x3E, 0x57, 0x3F, 0xD2, 0xD6, 0x54, 0x70, 0x5C, 0x99, 0xB8, 0x45 };
            }

            // For example, a 64-bit process with this assembly in C:\App gives C:\App\64Bit\.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), platformDependency + "Bit\\");
        }

        private static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {

            if (args.Name.Contains("CLRCommonClientLicensingManager_v120"))
            {
                //we need to specify the hash to be safe

                return Assembly.LoadFrom(Path.Combine(GetPlatformSpecificDependencyPath(), "CLRCommonClientLicensingManager_v120.dll"), hashDll, AssemblyHashAlgorithm.MD5);
            }
            // Returning null leaves any other name to other resolvers or to the runtime's normal
            // failure.
            return null;
        }

        private static void AddEnvironmentPaths(params string[] paths)
        {
            // PATH "C:\a;C:\b" plus "X\64Bit\" gives "X\64Bit\;C:\a;C:\b", and an unset PATH gives
            // "X\64Bit\;". Distinct compares the whole current PATH string as one element, not its
            // separate entries.
            var path = new[] { Environment.GetEnvironmentVariable(PathVariable) ?? string.Empty };
            var newPath = string.Join(Path.PathSeparator.ToString(),
                                      paths.Concat(path).Distinct());
            Environment.SetEnvironmentVariable(PathVariable, newPath);
        }
    }
}
