namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Represents the active execution status of a component during the install phase.
    /// </summary>
    public enum ComponentExecutionStatus
    {
        /// <summary>
        /// The component is queued and waiting its turn to be installed.
        /// </summary>
        Pending,

        /// <summary>
        /// The apply package is currently executing on this component.
        /// </summary>
        Applying,

        /// <summary>
        /// The engine is actively reverting a previously applied change due to a failure elsewhere.
        /// </summary>
        RollingBack,

        /// <summary>
        /// The execution phase has completed successfully.
        /// </summary>
        Applied,

        /// <summary>
        /// The application phase has failed.
        /// </summary>
        Failed,

        /// <summary>
        /// The names the engine callbacks use for the same states: a package begins executing, then
        /// completes with success or failure.
        /// </summary>
        InProgress = Applying,
        Success = Applied,
        Failure = Failed
    }
}
