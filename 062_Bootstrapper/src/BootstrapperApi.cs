/*
 * Exposes the bootstrapper engine and component state to the UI, mostly by forwarding calls to
 * injected services and the engine. Component queries read from the component service and copy
 * each entry into a ComponentInfoDto. If the service is null, the caller gets an empty list or
 * zero. Path and cancel requests write engine variables, or go through the installation manager
 * and set an exit code on the app object. Log packaging finds the log folder from the bundle log
 * variable, collects the matching files through the log service and zips them. Folder lookups are
 * relative to the directory the bundle was originally started from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Bootstrapper.Shared.DTOs;
using Bootstrapper.Shared.Services;
using WixToolset.BootstrapperApplicationApi;
using Bootstrapper.Shared.Enums;

namespace Bootstrapper
{
    public class BootstrapperApi : IBootstrapperAppApi
    {
        private readonly IComponentService _componentService;
        private readonly IHardwareChecker _hardwareChecker;
        private readonly IEngine _engine;
        private readonly IInstallationManager _installationManager;
        private readonly IZipService _zipService;
        private readonly ILogService _logService;
        private readonly WiXBoostrapperApp _bootstrapperApp;

        /// <summary>
        /// Both properties are getter-only, so they are fixed after construction. They stay null
        /// when the app object has no manifest or command.
        /// </summary>
        public IBootstrapperApplicationData BaManifest { get; }
        public IBootstrapperCommand Command { get; }

        public BootstrapperApi(
            WiXBoostrapperApp bootstrapperApp,
            IComponentService componentService,
            IHardwareChecker hardwareChecker,
            IEngine engine,
            IInstallationManager installationManager,
            IZipService zipService,
            ILogService logService)
        {
            _componentService = componentService;
            _hardwareChecker = hardwareChecker;
            _engine = engine;
            _zipService = zipService;
            _installationManager = installationManager;
            _logService = logService;
            _bootstrapperApp = bootstrapperApp;

            if (bootstrapperApp.BaManifest != null)
            {
                BaManifest = bootstrapperApp.BaManifest;
            }
            if (bootstrapperApp.Command != null)
            {
                Command = bootstrapperApp.Command;
            }
        }

        /// <summary>
        /// Returns only non-prerequisite components that have a feature id, leaving out the
        /// "RM_Upgrade_Service" feature. Unlike GetComponents, it also copies Version.
        /// IsInitiallySelected is true only for a requested Install or Repair, so a component
        /// requested for Repair starts selected and any other requested action starts unselected.
        /// </summary>
        public List<ComponentInfoDto> GetVisibleComponentsForUi()
        {
            _engine.Log(LogLevel.Verbose, "BA: GetVisibleComponentsForUi called by UI Service.");
            // The null-conditional applies to the whole chain, so a null component service yields
            // null here, which becomes an empty list on return.
            var result = _componentService?.GetComponents()
                .Where(c => c is { IsPrerequisite: false, FeatureId: not null } && !c.FeatureId.Equals("RM_Upgrade_Service"))
                .Select(comp => new ComponentInfoDto
                {
                    Id = comp.Id,
                    DisplayNameKey = comp.DisplayNameKey,
                    Size = comp.Size,
                    IsEnabled = comp.IsEnabled,
                    IsVital = comp.IsVital,
                    TriggersOptionalStep = comp.TriggersOptionalStep,
                    FeatureId = comp.FeatureId,
                    EstimatedInstallTimeMinutes = comp.EstimatedInstallTimeMinutes,
                    DetectedState = comp.DetectedState,
                    PlannedAction = comp.PlannedAction,
                    RequestedAction = comp.RequestedAction,
                    IsInitiallySelected = comp.RequestedAction
                        is ComponentActionState.Install or ComponentActionState.Repair,
                    ExecutionStatus = comp.ExecutionStatus,
                    Version = comp.Version
                })
                .ToList();
             return result ?? [];
        }

        /// <summary>
        /// Broader than GetVisibleComponentsForUi: it keeps every non-prerequisite component,
        /// including those with no feature id or the upgrade-service feature, and it does not copy
        /// Version.
        /// </summary>
        public List<ComponentInfoDto> GetComponents()
        {
             _engine.Log(LogLevel.Verbose, "BA: GetComponents called by UI Service.");
            var components = _componentService?.GetComponents()
                .Where(c => !c.IsPrerequisite)
                .Select(comp => new ComponentInfoDto
                {
                    Id = comp.Id,
                    DisplayNameKey = comp.DisplayNameKey,
                    Size = comp.Size,
                    IsEnabled = comp.IsEnabled,
                    IsVital = comp.IsVital,
                    TriggersOptionalStep = comp.TriggersOptionalStep,
                    FeatureId = comp.FeatureId,
                    EstimatedInstallTimeMinutes = comp.EstimatedInstallTimeMinutes,
                    DetectedState = comp.DetectedState,
                    PlannedAction = comp.PlannedAction,
                    RequestedAction = comp.RequestedAction,
                    IsInitiallySelected = comp.RequestedAction
                        is ComponentActionState.Install or ComponentActionState.Repair,
                    ExecutionStatus = comp.ExecutionStatus
                })
                .ToList();
            return components ?? [];
        }

        public List<ComponentInfoDto> GetFailedComponentsInfo()
        {
            var failedComponents = _componentService?.GetFailedComponents();
            // Only two fields are filled: the display name key goes into DisplayName, and the
            // apply HRESULT goes into ErrorCode.
            return failedComponents?.Select(c => new ComponentInfoDto { DisplayName = c.DisplayNameKey, ErrorCode = c.ApplyHResult }).ToList() ?? [];
        }

        public List<ComponentInfoDto> GetPlannedComponentsForUi()
        {
            _engine.Log(LogLevel.Verbose, "BA: GetPlannedComponentsForUi called by UI Service.");
            // Coalescing to an empty collection here lets the Select below run without a null
            // check. Prerequisites stay in the result, flagged through IsPrerequisite.
            var plannedComponents = _componentService?.GetComponentsWithPlannedActions() ?? [];

            return plannedComponents.Select(comp => new ComponentInfoDto
            {
                Id = comp.Id,
                DisplayNameKey = comp.DisplayNameKey,
                DetectedState = comp.DetectedState,
                PlannedAction = comp.PlannedAction,
                IsPrerequisite = comp.IsPrerequisite
            }).ToList();
        }


        public double CalculateRequiredDiskSpace()
        {
            _engine.Log(LogLevel.Verbose, "BA: CalculateRequiredDiskSpace called by UI Service.");
            // Falls back to 0 when no component service was supplied; GetAvailableDiskSpace below
            // does the same with the hardware checker.
            return _componentService?.CalculateRequiredSpace() ?? 0;
        }

        public long GetAvailableDiskSpace(string? path)
        {
            return _hardwareChecker?.GetAvailableSpaceInPath(path) ?? 0;
        }

        /// <summary>
        /// Returns false when the log folder is missing, no log files match, zipping fails or
        /// anything throws. Exceptions are logged and never rethrown.
        /// </summary>
        public bool CreateLogPackage(string destinationPath)
        {
            _engine.Log(LogLevel.Verbose, $"BA: Creating log package at '{destinationPath}'...");
            try
            {
                 // The folder is derived from the bundle's log file path, e.g.
                 // "C:\Temp\Setup_1.log" gives "C:\Temp".
                 string? logFolderPath = Path.GetDirectoryName(_engine.GetVariableString("WixBundleLog"));
                 if (string.IsNullOrEmpty(logFolderPath) || !Directory.Exists(logFolderPath))
                 {
                      _engine.Log(LogLevel.Error, "BA: Log folder not found.");
                      return false;
                 }

                 // Passes the bundle name with spaces replaced by underscores, e.g. "My Setup"
                 // becomes "My_Setup".
                 var logFiles = _logService.GetLogFiles(logFolderPath, BaManifest.Bundle.Name.Replace(" ", "_")).ToList();
                 if (!logFiles.Any())
                 {
                     _engine.Log(LogLevel.Verbose, "BA: No log files found to zip.");
                     return false;
                 }
                 _engine.Log(LogLevel.Verbose, $"BA: Found {logFiles.Count} log files to zip.");
                 var success = _zipService.ZipFiles([.. logFiles], destinationPath);
                 _engine.Log(success ? LogLevel.Verbose : LogLevel.Error, $"BA: Zipping logs to '{destinationPath}' finished with status: {(success ? "Success" : "Failed")}");
                 return success;
            }
            catch (Exception ex)
            {
                 _engine.Log(LogLevel.Error, $"BA: Unhandled exception during log packaging: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns false when the service is null or no component has this id; otherwise true only
        /// for a requested Install or Repair.
        /// </summary>
        public bool IsComponentRequestedForInstallOrRepair(string packageId)
        {
            var component = _componentService?.GetComponent(packageId);

            if (component == null)
            {
                 _engine.Log(LogLevel.Verbose, $"IsComponentRequestedForInstallOrRepair: Component '{packageId}' not found.");
                 return false;
            }

            bool isRequested = component.RequestedAction is ComponentActionState.Install or ComponentActionState.Repair;

            _engine.Log(LogLevel.Verbose, $"BA: Checked requested action for '{packageId}'. Is requested for install/repair? {isRequested}");
            return isRequested;
        }
        /// <summary>
        /// Forwards straight to the engine with no logging or state change.
        /// </summary>
        public void PlanAction(LaunchAction action) { _engine.Plan(action); }

        /// <summary>
        /// Sets the same exit code as ProcessUserCancelRequest, but unlike that method it does not
        /// call SetCancellation on the app object.
        /// </summary>
        public void ProcessUserCancellation()
        {
            _engine.Log(LogLevel.Standard, "BA: Received user cancel request from UI. Quitting engine...");
             _installationManager?.HandleUserCancel();
            _bootstrapperApp.SetFinalExitCode(1602);
        }

        public void ProcessSetComponentStateRequest(string packageId, ComponentActionState action, bool fromUser)
        {
            _engine.Log(LogLevel.Verbose, $"BA: Processing SetComponentStateRequest for '{packageId}' to '{action}' from UI Service.");
            _componentService?.SetPackageRequestedAction(packageId, action, fromUser);
        }

        /// <summary>
        /// The root variable is set first, then each feature variable is set to the root joined
        /// with its subfolder. An exception stops the loop and is only logged, so variables set
        /// before the failure keep their new values.
        /// </summary>
        public void UpdateInstallationPath(string selectedPath)
        {
            _engine.Log(LogLevel.Verbose, $"BA: Received request to update installation path to '{selectedPath}'.");
            try
            {
                _engine.SetVariableString("INSTALLATIONDIRECTORY", selectedPath, false);

                // Keys are engine variable names, values are subfolders under the chosen root,
                // e.g. root "C:\Apps" gives TUNERDIR "C:\Apps\GARLEVIK Tuner".
                var featureDirs = new Dictionary<string, string>
                {
                    { "DEVICEPROGRAMMERDIR", "RM Device Programmer" },
                    { "JOBPROCESSORDIR", "RM Job Processor" },
                    { "RMUPDATERSERVICEDIR", "RM Updater Service" },
                    { "RMCDIR", "GARLEVIK RM Configuration Client" },
                    { "RCDIR", "RadioCentral Commercial Client" },
                    { "CPSDIR", "GARLEVIK CPS 2.0" },
                    { "TUNERDIR", "GARLEVIK Tuner" },
                    { "AIRTRACERDIR", "GARLEVIK AirTracer" },
                    { "RDACDIR", "GARLEVIK RDAC" }
                };

                foreach (var dir in featureDirs)
                {
                    _engine.SetVariableString(dir.Key, Path.Combine(selectedPath, dir.Value), false);
                    _engine.Log(LogLevel.Verbose, $"BA: Set variable '{dir.Key}' to '{dir}'.");
                }
            }
            catch (Exception ex)
            {
                 _engine.Log(LogLevel.Error, $"BA: Failed to update dependent variables: {ex.Message}");
            }

        }

        public void ProcessUserCancelRequest()
        {
            _engine.Log(LogLevel.Standard, "BA: Received user cancel request. Instructing engine to quit.");
            _installationManager?.HandleUserCancel();
            _bootstrapperApp.SetFinalExitCode(1602);
            _bootstrapperApp.SetCancellation();
        }

        public List<string> GetProcessNamesToCheck()
        {
            return _componentService?.GetRelevantProcessNames().ToList() ?? [];
        }

        /// <summary>
        /// A null or empty input returns at once without enumerating system processes.
        /// </summary>
        public List<string> GetRunningProcesses(IEnumerable<string> processNames)
        {
            if (processNames == null || !processNames.Any())
            {
                return [];
            }

            // One snapshot of the running processes is taken and reused for every name.
            Process[] runningProcesses = Process.GetProcesses();

            // Names are matched case-insensitively against ProcessName. The result keeps the input
            // order, and a name repeated in the input appears once per repeat.
            var matchingRunningProcesses = processNames
                       .Where(name => runningProcesses.Any(p => p.ProcessName.Equals(name, StringComparison.OrdinalIgnoreCase)))
                        .ToList();

            return matchingRunningProcesses;
        }
        /// <summary>
        /// Returns an empty string when the original-source variable is unset, or when the path has
        /// no directory part, since GetDirectoryName returns null for a root.
        /// </summary>
        public string GetBootstrapperDirectory()
        {
            var originalPath = _engine.GetVariableString("WixBundleOriginalSource");
            if (string.IsNullOrEmpty(originalPath))
            {
                return string.Empty;
            }
            return Path.GetDirectoryName(originalPath) ?? string.Empty;
        }

        /// <summary>
        /// Both this method and GetFolderPath resolve folderName against the bootstrapper
        /// directory. This one reports existence as a bool; GetFolderPath returns the full path, or
        /// an empty string when the directory is unknown or the folder is absent.
        /// </summary>
        public bool DoesFolderExist(string folderName)
        {
            var bootstrapperDir = GetBootstrapperDirectory();
            if (string.IsNullOrEmpty(bootstrapperDir))
            {
                return false;
            }
            var targetPath = Path.Combine(bootstrapperDir, folderName);
            return Directory.Exists(targetPath);
        }

        public string GetFolderPath(string folderName)
        {
            var bootstrapperDir = GetBootstrapperDirectory();
            if (string.IsNullOrEmpty(bootstrapperDir))
            {
                return string.Empty;
            }
            var targetPath = Path.Combine(bootstrapperDir, folderName);
            return Directory.Exists(targetPath) ? targetPath : string.Empty;
        }
    }
}
