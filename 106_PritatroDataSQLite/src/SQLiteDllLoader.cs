/*
 * Prepares the process to load the System.Data.SQLite provider from a subfolder chosen by process
 * bitness, and turns provider exceptions into this library's wrapper exception. Load is run from
 * the wrapper types' static constructors. It subscribes an assembly-resolve handler and prepends
 * the bitness folder to the process PATH, and the loaded flag, checked under a lock, keeps this to
 * one time. The handler and the PATH entry both use the folder from
 * GetPlatformSpecificDependencyPath.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Pritatro.Data.SQLite
{
    public static class SQLiteDllLoader
    {
        private const string PathVariable = "PATH";

        private static bool loaded = false;

        // Main workhorse for PATH setup.

        internal static void Load()
        {
            // The lock makes the check and set of loaded one step, so concurrent first uses
            // subscribe the handler once and prepend the folder once.
            lock (PathVariable)
            {
                if (!loaded)
                {
                    AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;

                    AddEnvironmentPaths(
                        GetPlatformSpecificDependencyPath()
                    );

                    loaded = true;
                }
            }
        }

        /// <summary>
        ///     Find the directory that contains the correct architecture dll subdirectory.
        /// </summary>
        private static string GetPlatformSpecificDependencyPath()
        {
            // Joins the executing assembly's folder with a subfolder named for the bitness and
            // keeps the trailing separator. For an assembly in folder D, a 64-bit process gets
            // D\64Bit\ and a 32-bit process gets D\32Bit\.
            switch (Environment.Is64BitProcess)
            {
                case true:
                    {
                        var architecture = "64";

                        return Path.Combine(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                            $@"{architecture}Bit\"
                        );
                    }
                default:
                    {
                        var architecture = "32";

                        return Path.Combine(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                            $@"{architecture}Bit\"
                        );
                    }
            }
        }

        private static byte[] GetPlatformSpecificDependencyHash()
        {
            switch (Environment.Is64BitProcess)
            {
                case false:
                    {
                        return new byte[]
                        {
                            0x37, 0x46, 0xfc, 0x5a,
                            0xa7, 0x00, 0xae, 0xc3,
                            0xdb, 0x67, 0x39, 0xc1,
                            0xaf, 0x6e, 0x54, 0x6a
                        };
                    }
                default:
                    return new byte[]
                    {
                        0x52, 0x52, 0xb8, 0xe2,
                        0x0f, 0x67, 0xe3, 0x23,
                        0x6b, 0x38, 0x67, 0x06,
                        0x37, 0xfc, 0x91, 0x64
                    };
            }
        }

        private static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The runtime raises this event only for names it failed to resolve. Any name
            // containing this text, matched case-sensitively, loads the main DLL from the bitness
            // folder, so a request for System.Data.SQLite.Linq also gets System.Data.SQLite.dll.
            // Returning null lets resolution fail as usual.
            if (args.Name.Contains("System.Data.SQLite"))
                return Assembly.LoadFrom(Path.Combine(GetPlatformSpecificDependencyPath(), "System.Data.SQLite.dll"));
            return null;
        }

        private static void AddEnvironmentPaths(params string[] paths)
        {
            var currentPaths = new[]
            {
                Environment.GetEnvironmentVariable(PathVariable) ?? string.Empty
            };

            // New paths go first, so they are searched before the existing entries. Distinct
            // compares whole strings, and the current PATH counts as one element. With PATH A;B
            // and folder D\64Bit\ the result is D\64Bit\;A;B, and an unset PATH leaves a trailing
            // separator.
            var newPath = string.Join(Path.PathSeparator.ToString(), paths.Concat(currentPaths).Distinct());

            Environment.SetEnvironmentVariable(PathVariable, newPath);
        }

        internal static T PropagateSQLiteException<T>(Func<T> function)
        {
            try
            {
                return function.Invoke();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // The implicit conversion wraps the caught provider exception. The wrapper reports
                // the provider's StackTrace, so the original throw site stays visible, and other
                // exception types pass through unchanged.
                throw (SQLiteException)ex;
            }
        }

        internal static void PropagateSQLiteException(Action function)
        {
            try
            {
                function.Invoke();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw (SQLiteException)ex;
            }
        }
    }
}
