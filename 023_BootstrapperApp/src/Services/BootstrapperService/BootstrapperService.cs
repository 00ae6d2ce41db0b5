using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Bootstrapper.Shared.DTOs;
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Services;
using BootstrapperApp.Helpers;
using WixToolset.BootstrapperApplicationApi;
using SharedEventArgs = Bootstrapper.Shared.EventArgs;

namespace Bootstrapper.UI.Services;

/// <summary>
/// The UI's way into the installer. Requests go to the bundle through the bootstrapper API and the
/// engine manager; engine callbacks come in on the bootstrapper thread through the Raise methods
/// and reach the UI's handlers on the UI thread.
/// </summary>
public class BootstrapperService(
    IBootstrapperAppApi bootstrapperAppApi,
    WpfDispatcherService dispatcherService,
    IEngineManager engineManager,
    ILocalizationService localizationService,
    IDialogService dialogService) : IBootstrapperService
{
    private InstallFlowState _installFlowState;
    private bool _lastApplySucceeded;
    private bool _restartRequired;
    private int? _lastApplyResultCode;

    public ResumeType InitialResumeType => bootstrapperAppApi.Command?.Resume ?? ResumeType.None;

    public LaunchAction InitialAction => bootstrapperAppApi.Command?.Action ?? LaunchAction.Unknown;

    public string BundleName => bootstrapperAppApi.BaManifest?.Bundle?.Name ?? string.Empty;

    public IBootstrapperApplicationData BootstrapperApplicationData => bootstrapperAppApi.BaManifest;

    public event EventHandler<SharedEventArgs.ApplyCompleteEventArgs>? ApplyCompleted;
    public event EventHandler<SharedEventArgs.ErrorEventArgs>? ErrorOccurred;
    public event EventHandler<InstallFlowState>? InstallFlowStateChanged;
    public event EventHandler<SharedEventArgs.PlanCompleteEventArgs>? PlanCompleted;
    public event EventHandler<SharedEventArgs.PackageExecutionStartEventArgs>? PackageExecutionStart;
    public event EventHandler<SharedEventArgs.PackageExecuteCompleteEventArgs>? PackageExecuteComplete;
    public event EventHandler<SharedEventArgs.RestartPromptEventArgs>? RestartRequested;

    /// <summary>
    /// Raised for each package the engine has detected.
    /// </summary>
    public event EventHandler<SharedEventArgs.ComponentStateChangedEventArgs>? ComponentStateChanged;

    /// <summary>
    /// A cancelled flow counts as cancelled by the user; otherwise the last apply decides, and no
    /// apply at all counts as failed.
    /// </summary>
    public FinalInstallationState GetFinalInstallationState()
    {
        if (_installFlowState == InstallFlowState.Cancelled)
        {
            return FinalInstallationState.CanceledByUser;
        }
        return _lastApplySucceeded ? FinalInstallationState.Applied : FinalInstallationState.Failed;
    }

    public Task<List<ComponentInfoDto>> GetComponentsForUiAsync() => Task.FromResult(bootstrapperAppApi.GetVisibleComponentsForUi());

    public Task<List<ComponentInfoDto>> GetComponentsAsync() => Task.FromResult(bootstrapperAppApi.GetComponents());

    public Task<List<ComponentInfoDto>> GetFailedComponentsInfoAsync() => Task.FromResult(bootstrapperAppApi.GetFailedComponentsInfo());

    public Task<List<ComponentInfoDto>> GetPlannedComponentsForInstallViewAsync() => Task.FromResult(bootstrapperAppApi.GetPlannedComponentsForUi());

    /// <summary>
    /// Collecting and zipping the logs runs off the UI thread.
    /// </summary>
    public Task<bool> CreateLogPackageAsync(string destinationPath) => Task.Run(() => bootstrapperAppApi.CreateLogPackage(destinationPath));

    public Task<bool> IsComponentRequestedForInstallOrRepairAsync(string packageId) => Task.FromResult(bootstrapperAppApi.IsComponentRequestedForInstallOrRepair(packageId));

    /// <summary>
    /// Completes with the plan's result once the engine reports that planning has finished.
    /// </summary>
    public Task<bool> PlanActionAsync(LaunchAction action)
    {
        var planned = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        void OnPlanCompleted(object? sender, SharedEventArgs.PlanCompleteEventArgs args)
        {
            PlanCompleted -= OnPlanCompleted;
            planned.TrySetResult(args.Success);
        }
        PlanCompleted += OnPlanCompleted;
        PlanAction(action);
        return planned.Task;
    }

    public Task<string> GetBootstrapperDirectoryAsync() => Task.FromResult(bootstrapperAppApi.GetBootstrapperDirectory());

    public Task<bool> DoesFolderExistAsync(string folderName) => Task.FromResult(bootstrapperAppApi.DoesFolderExist(folderName));

    public Task<string> GetFolderPathAsync(string folderName) => Task.FromResult(bootstrapperAppApi.GetFolderPath(folderName));

    public void PlanAction(LaunchAction action) => bootstrapperAppApi.PlanAction(action);

    /// <summary>
    /// The engine's own windows, such as the elevation prompt, are parented to the main window.
    /// </summary>
    public void ApplyAction()
    {
        var windowHandle = IntPtr.Zero;
        dispatcherService.Invoke(() => windowHandle = WindowHelper.GetWindowHandle(Application.Current?.MainWindow));
        engineManager.Apply(windowHandle);
    }

    public void SetPackageRequestedAction(string packageId, ComponentActionState action, bool fromUser) =>
        bootstrapperAppApi.ProcessSetComponentStateRequest(packageId, action, fromUser);

    public void SetInstallVariable(string variableName, string value) => engineManager.SetStringVariable(variableName, value);

    /// <summary>
    /// The cancel reaches the engine at its next callback, so once the flow has ended there is
    /// nothing left to cancel and the request is dropped.
    /// </summary>
    public void RequestCancel()
    {
        if (_installFlowState is InstallFlowState.Completed or InstallFlowState.Failed or InstallFlowState.Cancelled)
        {
            return;
        }
        bootstrapperAppApi.ProcessUserCancelRequest();
    }

    /// <summary>
    /// Closing is refused while packages are being applied. Otherwise the window is hidden and the
    /// UI thread ends; the bootstrapper application then quits the engine with the exit code that
    /// the engine callbacks and the cancel requests have set, which is what the callers pass here.
    /// </summary>
    public void RequestExit(int exitCode)
    {
        if (_installFlowState == InstallFlowState.Applying)
        {
            dispatcherService.Invoke(() => dialogService.ShowMessageBox(
                "Installation is in progress. Please wait for the installation to complete before closing the window.",
                BundleName, MessageBoxButton.OK, MessageBoxImage.Information));
            return;
        }

        Log(LogLevel.Standard, $"UI: closing the installer (exit code {exitCode}).");
        dispatcherService.Invoke(() => Application.Current?.MainWindow?.Hide());
        dispatcherService.Shutdown();
    }

    public void Log(LogLevel level, string message) => engineManager.LogToEngine(level, message);

    public void NotifyUserCancellation() => bootstrapperAppApi.ProcessUserCancellation();

    public Task<string> GetVariableStringAsync(string stringVariableName) => Task.FromResult(GetVariableString(stringVariableName));

    public string GetVariableString(string stringVariableName) => engineManager.GetVariableString(stringVariableName);

    public Task<double> GetRequiredDiskSpaceAsync() => Task.FromResult(bootstrapperAppApi.CalculateRequiredDiskSpace());

    public Task<long> GetAvailableDiskSpaceAsync(string path) => Task.FromResult(bootstrapperAppApi.GetAvailableDiskSpace(path));

    public Task<List<string>> GetProcessNamesToCheckAsync() => Task.FromResult(bootstrapperAppApi.GetProcessNamesToCheck());

    /// <summary>
    /// Listing the system's processes runs off the UI thread.
    /// </summary>
    public Task<List<string>> GetRunningProcessesAsync(IEnumerable<string> processNames) => Task.Run(() => bootstrapperAppApi.GetRunningProcesses(processNames));

    public Task SetInstallPathAsync(string path) => Task.Run(() => bootstrapperAppApi.UpdateInstallationPath(path));

    public bool GetLastApplyResult() => _lastApplySucceeded;

    public bool WasRestartRequired() => _restartRequired;

    public int? GetLastApplyResultCode() => _lastApplyResultCode;

    public void RaiseApplyCompleted(bool success, bool restartRequired, string errorMessage, int hResult)
    {
        _lastApplySucceeded = success;
        _restartRequired = restartRequired;
        _lastApplyResultCode = hResult;
        dispatcherService.Invoke(() => ApplyCompleted?.Invoke(this, new SharedEventArgs.ApplyCompleteEventArgs(success, restartRequired, errorMessage)));
    }

    public void RaiseErrorOccurred(int errorCode, string errorMessage) =>
        dispatcherService.Invoke(() => ErrorOccurred?.Invoke(this, new SharedEventArgs.ErrorEventArgs(errorCode, errorMessage)));

    public void RaiseInstallFlowStateChanged(InstallFlowState newState)
    {
        _installFlowState = newState;
        dispatcherService.Invoke(() => InstallFlowStateChanged?.Invoke(this, newState));
    }

    public void RaisePlanCompleted(bool success, string errorMessage) =>
        dispatcherService.Invoke(() => PlanCompleted?.Invoke(this, new SharedEventArgs.PlanCompleteEventArgs(success, errorMessage)));

    public void RaisePackageExecutionStart(SharedEventArgs.PackageExecutionStartEventArgs args) =>
        dispatcherService.Invoke(() => PackageExecutionStart?.Invoke(this, args));

    public void RaisePackageExecuteComplete(SharedEventArgs.PackageExecuteCompleteEventArgs args) =>
        dispatcherService.Invoke(() => PackageExecuteComplete?.Invoke(this, args));

    /// <summary>
    /// The engine thread waits for the answer, so with no handler to answer the prompt the event is
    /// signalled at once and the restart keeps its default answer, Abort.
    /// </summary>
    public void RaiseRestartRequested(SharedEventArgs.RestartPromptEventArgs args)
    {
        if (RestartRequested == null)
        {
            args.SignalEvent.Set();
            return;
        }
        dispatcherService.Invoke(() => RestartRequested?.Invoke(this, args));
    }

    public void RaisePackageDetected(string packageId, PackageState state) =>
        dispatcherService.Invoke(() => ComponentStateChanged?.Invoke(this, new SharedEventArgs.ComponentStateChangedEventArgs(packageId, detected: state)));

    /// <summary>
    /// The message is looked up by its resource id; once it is closed the engine quits with the
    /// exit code and the UI ends.
    /// </summary>
    public void ShowMessageAndExit(string messageResourceId, string title, int exitCode)
    {
        dispatcherService.Invoke(() => dialogService.ShowMessageBox(localizationService.GetString(messageResourceId), title, MessageBoxButton.OK, MessageBoxImage.Error));
        engineManager.Quit(exitCode);
        dispatcherService.Shutdown();
    }
}
