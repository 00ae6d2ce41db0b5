using System;
using System.IO;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The class to use and save configuration of the application.
    /// </summary>
    public static class UserConfig
    {
        public static Properties.Settings Settings => Properties.Settings.Default;

        /// <summary>
        /// Returns the trimmed folder when it is usable, otherwise the desktop, so callers always
        /// get a non-empty path.
        /// </summary>
        public static string GetValidFolder(string folder)
        {
            string _folder = string.Empty;
            if (!string.IsNullOrWhiteSpace(folder))
            {
                folder = folder.Trim();
                // Drive paths, URI-like paths and UNC paths are used only if the directory exists;
                // any exception while checking is swallowed and falls back to the desktop.
                if (folder.Contains(":\\") || folder.Contains("://") || folder.StartsWith("\\\\", StringComparison.Ordinal))
                {
                    //local path, for example c:\temp, local private share, for example \\server_name\share_name, local public share, for example \\server_name
                    try
                    {
                        if (Directory.Exists(folder))
                            _folder = Path.GetFullPath(folder);
                    }
                    catch { }
                }
                else if (!folder.Contains(":") && !folder.Contains("//") && !folder.Contains("\\\\") && !folder.StartsWith("\\", StringComparison.Ordinal))
                {
                    //relative path
                    _folder = folder;
                }
            }

            // Blank input, a missing directory, or a rejected form such as "\temp" ends up here.
            if (string.IsNullOrEmpty(_folder))
            {
                _folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            return _folder;
        }
    }
}
