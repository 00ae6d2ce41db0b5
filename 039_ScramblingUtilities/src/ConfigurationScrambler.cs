namespace ScramblingUtilities
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The configuration scrambler utility class.
    /// </summary>
    public static class ConfigurationScrambler
    {
        /// <summary>
        /// System path variable.
        /// </summary>
        private const string PathVariable = "PATH";

        private static readonly string Architecture;

        /// <summary>
        /// Value corresponds to in-memory version of the cfgscrmM dotnet assembly.
        /// </summary>
        private static readonly Assembly _scramblerAssembly;

        /// <summary>
        /// Initializes static members of the <see cref="ConfigurationScrambler"/> class.
        /// </summary>
        static ConfigurationScrambler()
        {
            // The helper folder goes on PATH before the helper assembly loads, so libraries it
            // loads by name from that folder can be found. An exception here makes every later use
            // of this class throw TypeInitializationException.
            AddEnvironmentPaths(new[] { GetPlatformSpecificDependencyPath() });

            _scramblerAssembly = Load();
        }

        /// <summary>
        /// Add addition search path for dependency.
        /// </summary>
        /// <param name="paths">Path value.</param>
        private static void AddEnvironmentPaths(params string[] paths)
        {
            var path = new[] { Environment.GetEnvironmentVariable(PathVariable) ?? string.Empty };

            // The new folders go first so they are searched first, and Distinct keeps repeated
            // runs from adding the same entry twice.
            var newPath = string.Join(Path.PathSeparator.ToString(), paths.Concat(path).Distinct());

            Environment.SetEnvironmentVariable(PathVariable, newPath);
        }

        private static string GetPlatformSpecificDependencyPath()
        {
            // A 64-bit process gives "<library folder>\64Bit\", and a 32-bit one gives "<library
            // folder>\32Bit\".
            var archName = Environment.Is64BitProcess ? "64" : "32";

            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), archName + @"Bit\");
        }

        /// <summary>
        /// Load an assembly cfgscrmM.dll into memory.
        /// </summary>
        /// <returns>The result <see cref="Assembly"/>.</returns>
        private static Assembly Load()
        {
            return Assembly.LoadFrom(Path.Combine(GetPlatformSpecificDependencyPath(), "cfgscrmM.dll"));
        }

        /// <summary>
        /// The method is a basic method of the utility library and works on all supported platforms of the
        /// current version of the library: win32, win64.
        /// </summary>
        /// <param name="pt">Input data.</param>
        /// <param name="arraySize">Input array size.</param>
        /// <returns>Encode result - <see cref="string"/>.</returns>
        public static string Scramble(string pt, uint arraySize)
        {
            // Each call creates and disposes its own helper instance, so no instance is shared
            // between calls.
            using (var wrapper = new ScramblerWrapper(_scramblerAssembly))
            {
                return wrapper.Scramble(pt, arraySize);
            }
        }
    }
}
