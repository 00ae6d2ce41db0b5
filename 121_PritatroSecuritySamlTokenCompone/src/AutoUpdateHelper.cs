// Stand-in for the auto-update download of the radio management server's sign-in. The sign-in
// (SamlTokenHelper) is not part of this build, so no update files are ever downloaded.
namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Keeps the files that the sign-in's auto-update downloads.
    /// </summary>
    public static class AutoUpdateHelper
    {
        /// <summary>
        /// Deletes downloaded update files older than the given hours. No update is downloaded
        /// here, so there is nothing to delete.
        /// </summary>
        public static void DeleteAutoUpdateOutdatedFiles(int offsetHours)
        {
        }
    }
}
