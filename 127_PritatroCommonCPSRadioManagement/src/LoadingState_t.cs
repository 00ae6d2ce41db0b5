namespace Pritatro.CommonCPS.RadioManagement.ViewCache
{
    /// <summary>
    /// Download state of a ViewCache (ViewCache.LoadingState holds it as an int). Setting Stop
    /// cancels the download.
    /// </summary>
    public enum LoadingState_t
    {
        NoLoading,
        DownloadDatabase,
        DownloadDatabasePause,
        DownloadDatabasePauseAndPreStop,
        DownloadDatabaseEnd,
        Stop
    }
}
