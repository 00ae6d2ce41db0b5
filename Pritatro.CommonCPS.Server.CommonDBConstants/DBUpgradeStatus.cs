namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// State of the database upgrade shown in the upgrade dialog. The upgrade command sets Success
    /// or Failure; the dialog's context reacts to Completed and its converter shows the two end
    /// states Finished and Failed, so those are the same values under the names each caller uses.
    /// </summary>
    public enum DBUpgradeStatus
    {
        Running,
        Success,
        Failure,
        SYSTEM_UPDATE_RESOURCE_UPDATE_FAIL,
        Completed = Success,
        Finished = Success,
        Failed = Failure
    }
}
