using Bootstrapper.Shared.Enums;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.DTOs
{
    /// <summary>
    /// Represents a clean data transfer object that strictly matches the WPF IComponentViewModel PropertyTypes.
    /// </summary>
    public class ComponentInfoDto
    {
        /// <summary>
        /// Each caller sets only the members its view needs, so none is required.
        /// </summary>
        public string Id { get; init; }

        public string DisplayNameKey { get; init; }

        public string DisplayName { get; init; }

        /// <summary>
        /// Carries the apply HRESULT; a negative value marks the component as failed.
        /// </summary>
        public int ErrorCode { get; init; }

        public string? Description { get; set; }

        /// <summary>
        /// Size is a double here, while Component.Size is a long, so values are converted on the
        /// way to the DTO.
        /// </summary>
        public double Size { get; init; }

        public bool IsInitiallySelected { get; set; }

        public bool IsEnabled { get; init; }

        public bool IsVital { get; init; }

        public bool TriggersOptionalStep { get; set; }

        public string? FeatureId { get; init; }

        public int EstimatedInstallTimeMinutes { get; init; }

        public bool IsPrerequisite { get; set; }

        public string? Version { get; set; }

        public bool IsSuiteHeader { get; set; }

        public PackageState DetectedState { get; init; }
        public ComponentExecutionStatus ExecutionStatus { get; init; }
        public ComponentActionState RequestedAction { get; init; }
        public ComponentActionState PlannedAction { get; init; }
    }
}
