namespace Pritatro.CommonCPS.Server.ServiceModel.CallBack
{
    /// <summary>
    /// The kinds of event the server sends the client (LocalService dispatches them to the view
    /// caches). Nothing shows their numbers, so they are numbered in order.
    /// </summary>
    public enum ServerEventType
    {
        JobContainerCreated,
        JobContainerChanged,
        JbsDeleted,
        RadioDeleted,
        RadioSummaryChanged,
        MatrixRadioSummaryAdded,
        TELTERARadioSummaryAdded,
        DMMigrationJobEvent,
        DatabaseSpaceLevelChangedEvent,
    }
}
