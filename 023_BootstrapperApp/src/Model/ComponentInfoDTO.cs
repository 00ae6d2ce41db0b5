/*
 * Carries one component's descriptive data and its detected, requested and planned states. Most
 * members are init-only, but Description, TriggersOptionalStep, IsPrerequisite and Version can be
 * changed after construction.
 */
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Model
{
    public class ComponentInfoDTO
    {
        public string? Id { get; init; }
        public string? DisplayNameKey { get; init; }
        public string? Description { get; set; }
        public double Size { get; init; }
        public bool IsInitiallySelected { get; init; }
        public bool IsEnabled { get; init; }
        public bool IsVital { get; init; }
        public bool TriggersOptionalStep { get; set; }
        public string FeatureId { get; init; }
        public int EstimatedInstallTimeMinutes { get; init; }
        public bool IsPrerequisite { get; set; }
        public string? Version { get; set; }
        /// <summary>
        /// DetectedState and both action states are fixed at creation, so a changed state needs a
        /// new instance.
        /// </summary>
        public PackageState DetectedState { get; init; } 
        public ComponentActionState RequestedAction { get; init; }
        public ComponentActionState PlannedAction { get; init; }
    }
}
