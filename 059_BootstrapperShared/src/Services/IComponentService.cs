using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Models;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Holds the state of every component, whether shown in the UI or hidden.
    /// </summary>
    public interface IComponentService
    {
        /// <summary>
        /// The lookup is by package id, which must match Component.Id.
        /// </summary>
        Component GetComponent(string packageId);

        List<Component> GetComponents();

        /// <summary>
        /// Gets components that have a non-DoNothing planned action,
        /// ready for execution (including prerequisites hidden from UI).
        /// </summary>
        List<Component> GetComponentsWithPlannedActions();

        List<Component> GetFailedComponents();

        /// <summary>
        /// Represents a lean representation of a component for serialization.
        /// </summary>
        /// <returns>The collection of runtime states for persistence.</returns>
        IEnumerable<ComponentRuntimeState> GetAllRuntimeStatesForPersistence();

        /// <summary>
        /// Gets the process names that should be checked for the already installed components.
        /// </summary>
        /// <returns>Returns the collection of processes for already installed components.</returns>
        IEnumerable<string> GetRelevantProcessNames();

        /// <summary>
        /// Adds up the Size of components that are due to be installed.
        /// </summary>
        double CalculateRequiredSpace();

        /// <summary>
        /// Updates the detected state and HRESULT status of a component.
        /// </summary>
        void UpdatePackageState(string packageId, PackageState state, int status);

        void SetPackageRequestedAction(string packageId, ComponentActionState action, bool fromUser);

        /// <summary>
        /// Records the action chosen by the engine's plan; this can differ from the requested
        /// action.
        /// </summary>
        void SetPackagePlannedAction(string packageId, ComponentActionState plannedAction);

        void UpdatePackageExecutionStatus(string packageId, ComponentExecutionStatus status);

        /// <summary>
        /// A negative hResult marks the component as failed through DidApplyFail.
        /// </summary>
        void UpdatePackageApplyResult(string packageId, int hResult);

        /// <summary>
        /// Applies states saved by GetAllRuntimeStatesForPersistence after a resume, matching them
        /// by Id.
        /// </summary>
        void RestoreStates(List<ComponentRuntimeState> restoredStates);
    }
}
