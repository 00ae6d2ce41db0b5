/*
 * Mutable per-package record that combines static metadata with the detected, requested, planned
 * and execution state the engine reports. Two values are computed rather than stored:
 * IsCurrentlyInstalled is true only for Present or Obsolete, and DidApplyFail is true only for a
 * negative ApplyHResult, so zero and positive codes count as success.
 */
using WixToolset.BootstrapperApplicationApi;
using Enums = Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// Represents metadata and unified runtime state for an OS prerequisite or MSI payload.
    /// </summary>
    public class Component(string id, string nameKey = "")
    {
        public string Id { get; } = id;

        /// <summary>
        /// Falls back to the id only when null is passed explicitly; leaving out the argument keeps
        /// its default instead.
        /// </summary>
        public string DisplayNameKey { get; } = nameKey ?? id;

        public string? DescriptionKey { get; set; }

        public bool IsEnabled { get; set; } = true;

        public long Size { get; set; }

        public bool IsCurrentlyInstalled
            => DetectedState is PackageState.Obsolete or PackageState.Present;

        public bool IsVisibleInUi { get; set; } = true;

        public PackageState DetectedState { get; set; }

        public Enums.ComponentActionState RequestedAction { get; set; }

        public Enums.ComponentActionState PlannedAction { get; set; }

        public bool IsVital { get; set; } = false;

        public bool TriggersOptionalStep { get; set; } = false;

        public string? FeatureId { get; set; }

        public int EstimatedInstallTimeMinutes { get; set; } = 0;

        public int ApplyHResult { get; set; }

        /// <summary>
        /// A separate engine Result value; DidApplyFail reads ApplyHResult, not this.
        /// </summary>
        public Result ApplyResult { get; set; }

        public Enums.ComponentExecutionStatus ExecutionStatus { get; set; }

        public bool DidApplyFail => ApplyHResult < 0;

        public bool IsPrerequisite { get; set; } = false;

        public string? Version { get; set; }

        public string? ProcessName { get; set; }
    }
}
