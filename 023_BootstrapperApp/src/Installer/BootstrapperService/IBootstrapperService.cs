/*
 * Sets the contract between the UI and the WiX bootstrapper engine. Callers plan and apply a
 * launch action, set engine variables and the install path, and read component lists shaped for
 * each view. State changes, errors, package starts and apply completion come back through the
 * events.
 */
using BootstrapperApp.Installer.BootstrapperService.Events;
using BootstrapperApp.Model;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Installer.BootstrapperService
{
    /// <summary>
    /// Centralized bootstrapper service
    /// </summary>
    public interface IBootstrapperService
    {
        // Events
        event EventHandler<ComponentStateChangedEventArgs> ComponentStateChanged;
        event EventHandler<Events.ErrorEventArgs> ErrorOccurred;
        event EventHandler<InstallFlowState> InstallFlowStateChanged;
        event EventHandler<ApplyCompleteEventArgs> ApplyCompleted;
        event EventHandler<PackageExecutionStartEventArgs> PackageExecutionStart;

        // Core operations
        void PlanAction(LaunchAction action);
        /// <summary>
        /// The WiX engine applies only what has been planned, so ApplyAction follows a PlanAction
        /// call.
        /// </summary>
        void ApplyAction();
        void SetInstallVariable(string variableName, string value);
        void SetInstallPath(string path);
        void RequestExit();
        void SetOptionalStepEnabled(bool shouldEnableOptionalStep);

        // UI data methods
        void CacheComponentData(List<ComponentInfoDTO> components);
        void SetPackageRequestedAction(string packageId, ComponentActionState action, bool fromUser);
        /// <summary>
        /// Takes the WiX LogLevel, the same type that IEngineManager.LogToEngine accepts.
        /// </summary>
        void Log(WixToolset.BootstrapperApplicationApi.LogLevel logLevel, string message);
        string GetInstallerTitle();
        bool IsOptionalStepEnabled();

        // Components
        List<BootstrapperApp.Model.Component> GetComponents();
        /// <summary>
        /// The async methods return ComponentInfoDTO lists for the views, while GetComponents
        /// returns model Component objects.
        /// </summary>
        Task<List<ComponentInfoDTO>> GetComponentsForUiAsync();
        Task<List<ComponentInfoDTO>> GetActiveComponentsForSummaryAsync();
        Task<List<BootstrapperApp.Model.ComponentInfoDTO>> GetNotInstalledPrerequisitiesAsync();
        Task<List<ComponentInfoDTO>> GetPlannedComponentsForInstallViewAsync();
        
        // Event raising
        void RaiseComponentStateChanged(ComponentStateChangedEventArgs args);
        void RaiseErrorOccurred(int errorCode, string errorMessage);
        void RaiseApplyCompleted(bool applySuccess, bool restartRequired, string errorMessage);
        void RaisePackageExecutionStart(PackageExecutionStartEventArgs args);
    }
}
