namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Phases follow the engine order: Detect, then Plan, then Apply; Failed and Cancelled end the
    /// flow.
    /// </summary>
    public enum InstallFlowState
    {
        Initializing,
        Detecting,
        Detected,
        Planning,
        Planned,
        Applying,
        ApplyingRollback,
        Applied,
        AppliedSuccessfully,
        Failed,
        Cancelled,

        /// <summary>
        /// Detection succeeded and the flow waits for a plan; apply succeeded.
        /// </summary>
        Ready = Detected,
        Completed = AppliedSuccessfully
    }
}
