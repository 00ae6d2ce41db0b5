namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Background work state of an output pane (OutputPaneBackgroundWorkEvent). No caller shows
    /// their numbers, so they are numbered in order.
    /// </summary>
    public enum OutputPaneBackgroundWorkStatus
    {
        COMPARING,
        COMPARE_FINISHED,
    }
}
