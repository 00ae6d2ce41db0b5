using WixToolset.BootstrapperApplicationApi;
using Enums = Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// Represents the lean metadata snapshot of a components state to be serialized and resumed across passes.
    /// </summary>
    public class ComponentRuntimeState
    {
        /// <summary>
        /// Only these fields are persisted between passes; everything else on Component must be
        /// rebuilt from the manifest.
        /// </summary>
        public string? Id { get; set; }

        public Enums.ComponentExecutionStatus ExecutionStatus { get; set; }

        public int ApplyHResult { get; set; }

        public Enums.ComponentActionState PlannedAction { get; set; }

        public Enums.ComponentActionState RequestedAction { get; set; }

        public PackageState DetectedState { get; set; }
    }
}
