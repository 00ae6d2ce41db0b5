using Bootstrapper.Shared.DTOs;
using Bootstrapper.Shared.Enums;
using BootstrapperEventArgs = Bootstrapper.Shared.EventArgs;
using System.Collections.Generic;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Defines the methods for managing the machine state during the process of installing and uninstalling components.
    /// </summary>
    public interface IBootstrapperService
    {
        /// <summary>
        /// Tells whether this run resumes an earlier pass, for example after a reboot, which
        /// decides whether saved states are restored.
        /// </summary>
        ResumeType InitialResumeType { get; }

        LaunchAction InitialAction { get; }

        string BundleName { get; }

        IBootstrapperApplicationData BootstrapperApplicationData { get; }

        /// <summary>
        /// Gets an enum representing how the bootstrapper application finished.
        /// </summary>
        /// <returns>Enum representing how the bootstrapper application finished.</returns>
        FinalInstallationState GetFinalInstallationState();

        /// <summary>
        /// Asynchronously gets a shallow data object structure of components from the service layer for rendering in the user interface.
        /// </summary>
        /// <returns>A task resulting in a list of components data objects containing textual info and versions required by the components view.</returns>
        /// <remarks>
        /// This method is used in the install view and gets prerequisites and actual components.
        /// </remarks>
        Task<List<ComponentInfoDto>> GetComponentsForUiAsync();

        Task<List<ComponentInfoDto>> GetComponentsAsync();

        Task<List<ComponentInfoDto>> GetFailedComponentsInfoAsync();

        /// <summary>
        /// Asynchronously gets a shallow data object structure of components from the service layer for rendering in the user interface.
        /// </summary>
        /// <returns>A task resulting in a list of components data objects containing textual info and versions required by the install view UI.</returns>
        /// <remarks>
        /// This method is used in the install view and gets planned actions for the prerequisites and actual components.
        /// </remarks>
        Task<List<ComponentInfoDto>> GetPlannedComponentsForInstallViewAsync();

        /// <summary>
        /// Asynchronously creates an installation logs package in the specified location.
        /// </summary>
        /// <param name="destinationPath">The destination path of the logs package.</param>
        /// <returns>A task resulting in a value indicating whether the package was created successfully.</returns>
        Task<bool> CreateLogPackageAsync(string destinationPath);

        Task<bool> IsComponentRequestedForInstallOrRepairAsync(string packageId);

        /// <summary>
        /// Asynchronously plans the install.
        /// </summary>
        /// <param name="action">The launch action, install or uninstall.</param>
        /// <returns>A task resulting in a Boolean value indicating whether the plan operation is completed successfully.</returns>
        Task<bool> PlanActionAsync(LaunchAction action);

        Task<string> GetBootstrapperDirectoryAsync();

        /// <summary>
        /// Asynchronously gets a value indicating whether a folder exists.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        /// <returns>A task thats resulting in a Boolean value indicating whether a folder exists.</returns>
        Task<bool> DoesFolderExistAsync(string folderName);

        /// <summary>
        /// Asynchronously gets the folder path.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        /// <returns>Task thats resulting in the folder path.</returns>
        Task<string> GetFolderPathAsync(string folderName);

        /// <summary>
        /// The call returns at once; the outcome is delivered through PlanCompleted.
        /// </summary>
        void PlanAction(LaunchAction action);

        /// <summary>
        /// Starts the deployment operation beginning with the Apply phase.
        /// </summary>
        void ApplyAction();

        /// <summary>
        /// The fromUser flag separates a user selection from a change made by the program itself.
        /// </summary>
        void SetPackageRequestedAction(string packageId, ComponentActionState action, bool fromUser);

        /// <summary>
        /// Sets the value of an installer variable.
        /// </summary>
        /// <param name="variableName">The name of the variable.</param>
        /// <param name="value">The value of the variable.</param>
        void SetInstallVariable(string variableName, string value);

        /// <summary>
        /// The cancel takes effect at the next engine callback, not immediately.
        /// </summary>
        void RequestCancel();

        /// <summary>
        /// The exit code is handed to the engine when the application quits.
        /// </summary>
        void RequestExit(int exitCode);

        void Log(LogLevel level, string message);

        void NotifyUserCancellation();

        Task<string> GetVariableStringAsync(string stringVariableName);

        string GetVariableString(string stringVariableName);

        /// <summary>
        /// Asynchronously calculates the total space required (for in-memory components).
        /// </summary>
        Task<double> GetRequiredDiskSpaceAsync();

        Task<long> GetAvailableDiskSpaceAsync(string path);

        /// <summary>
        /// Asynchronously gets a collection of process names candidates.
        /// </summary>
        Task<List<string>> GetProcessNamesToCheckAsync();

        /// <summary>
        /// Asynchronously gets a list of process names that are currently running for a given collection of process name candidates.
        /// </summary>
        /// <param name="processNames">The process names to check.</param>
        /// <returns>A list of processes that are running.</returns>
        Task<List<string>> GetRunningProcessesAsync(IEnumerable<string> processNames);

        /// <summary>
        /// Asynchronously sets the installation folder.
        /// </summary>
        /// <param name="path">The installation path.</param>
        Task SetInstallPathAsync(string path);

        /// <summary>
        /// Reports whether the last apply passed; before any apply it has no apply to report on.
        /// </summary>
        bool GetLastApplyResult();

        bool WasRestartRequired();

        /// <summary>
        /// Returns null when no apply has completed yet.
        /// </summary>
        int? GetLastApplyResultCode();

        event EventHandler<BootstrapperEventArgs.ApplyCompleteEventArgs>? ApplyCompleted;

        event EventHandler<BootstrapperEventArgs.ErrorEventArgs>? ErrorOccurred;

        /// <summary>
        /// Engine callbacks arrive on the engine thread, so UI subscribers must marshal to the
        /// dispatcher.
        /// </summary>
        event EventHandler<Enums.InstallFlowState>? InstallFlowStateChanged;

        event EventHandler<BootstrapperEventArgs.PlanCompleteEventArgs>? PlanCompleted;

        event EventHandler<BootstrapperEventArgs.PackageExecutionStartEventArgs>? PackageExecutionStart;

        event EventHandler<BootstrapperEventArgs.PackageExecuteCompleteEventArgs>? PackageExecuteComplete;

        /// <summary>
        /// The handler must set Result and then signal SignalEvent, or the engine thread stays
        /// blocked.
        /// </summary>
        event EventHandler<BootstrapperEventArgs.RestartPromptEventArgs>? RestartRequested;

        /// <summary>
        /// Raises the ApplyCompleted event.
        /// </summary>
        /// <param name="success">A value indicating whether the operation was successfully completed.</param>
        /// <param name="restartRequired">The value indicating whether the computer should be restarted.</param>
        /// <param name="errorMessage">The error message which help user to understand what causes an error.</param>
        /// <param name="hResult">The result code of the apply operation.</param>
        void RaiseApplyCompleted(bool success, bool restartRequired, string errorMessage, int hResult);

        /// <summary>
        /// Error codes use the installer codes listed in Consts.
        /// </summary>
        void RaiseErrorOccurred(int errorCode, string errorMessage);

        /// <summary>
        /// Raises the InstallFlowStateChanged event.
        /// </summary>
        /// <param name="newState">The new install flow state.</param>
        void RaiseInstallFlowStateChanged(Enums.InstallFlowState newState);

        /// <summary>
        /// Raises the PlanCompleted event.
        /// </summary>
        /// <param name="success">The value indicating whether the operation was successfully completed.</param>
        /// <param name="errorMessage">The error message which help user to understand what causes an error related to an operation performed during the plan phase.</param>
        void RaisePlanCompleted(bool success, string errorMessage);

        /// <summary>
        /// Raises the PackageExecutionStart event.
        /// </summary>
        /// <param name="args">Some useful arguments related to the event.</param>
        void RaisePackageExecutionStart(BootstrapperEventArgs.PackageExecutionStartEventArgs args);

        /// <summary>
        /// Raises the PackageExecuteComplete event.
        /// </summary>
        /// <param name="args">Some useful arguments related to the event.</param>
        void RaisePackageExecuteComplete(BootstrapperEventArgs.PackageExecuteCompleteEventArgs args);

        /// <summary>
        /// Raises the RestartRequested event.
        /// </summary>
        void RaiseRestartRequested(BootstrapperEventArgs.RestartPromptEventArgs args);

        /// <summary>
        /// Shows the message box and then quits the engine with exitCode.
        /// </summary>
        void ShowMessageAndExit(string messageResourceId, string title, int exitCode);
    }
}
