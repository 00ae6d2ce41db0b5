namespace Pritatro.CommonCPS.RadioManagement.ViewCache
{
    /// <summary>
    /// The download states of a view source that callers wait for, as the LoadingState_t values
    /// that IViewCache.LoadingState holds.
    /// </summary>
    public static class ViewSourceLoadingState
    {
        public const int NotLoaded = (int)LoadingState_t.NoLoading;

        public const int Loaded = (int)LoadingState_t.DownloadDatabaseEnd;

        public const int Stopped = (int)LoadingState_t.Stop;
    }
}
