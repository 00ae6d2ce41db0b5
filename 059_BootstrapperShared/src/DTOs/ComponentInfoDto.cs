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
        /// The required init members must all be set in the object initializer, or the code will
        /// not compile.
        /// </summary>
        public required string Id { get; init; }

        public required string DisplayNameKey { get; init; }

        public required string DisplayName { get; init; }

        /// <summary>
        /// Carries the apply HRESULT; a negative value marks the component as failed.
        /// </summary>
        public required int ErrorCode { get; init; }

        public string? Description { get; set; }

        /// <summary>
        /// Size is a double here, while Component.Size is a long, so values are converted on the
        /// way to the DTO.
        /// </summary>
        public required double Size { get; init; }

        public bool IsInitiallySelected { get; set; }

        public required bool IsEnabled { get; init; }

        public required bool IsVital { get; init; }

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
