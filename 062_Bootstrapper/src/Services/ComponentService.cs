/*
 * Keeps one Component per bundle package, keyed by package Id. The set is built once from the
 * bundle info at construction and is then changed as the engine reports progress. Detection calls
 * set DetectedState, request and plan calls set RequestedAction and PlannedAction, and apply calls
 * set ExecutionStatus and the HRESULT. Later queries (planned components, failures, required
 * space, process names) read whatever those calls last wrote. Runtime fields can be snapshotted
 * for persistence and written back onto matching components by Id.
 */
using System;
using System.Collections.Generic;
using WixToolset.BootstrapperApplicationApi;
using System.Linq;
using Bootstrapper.Shared;
using Bootstrapper.Shared.Consts;
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Models;
using Bootstrapper.Shared.Services;
using Component = Bootstrapper.Shared.Models.Component;

namespace Bootstrapper.Services;

public class ComponentService : IComponentService
{
    /// <summary>
    /// Filled only by FillComponentsList, so later calls never add or remove entries; the update
    /// methods log an unknown Id and change nothing.
    /// </summary>
    private readonly Dictionary<string, Component> _components = [];
    private readonly BundleInfo _bundleInfo;
    private readonly IEngine _engine;
    private readonly IBootstrapperApplicationData _bootstrapperApplicationData;

    public ComponentService(BundleInfo bundleInfo, IEngine engine, IBootstrapperApplicationData bootstrapperApplicationData)
    {
        _bundleInfo = bundleInfo;
        _engine = engine;
        _bootstrapperApplicationData = bootstrapperApplicationData;
        // Runs in the constructor, so the dictionary is complete before any other method is
        // called; a package Id that appears twice makes Dictionary.Add throw here.
        FillComponentsList();
    }

    public Component? GetComponent(string packageId)
    {
        // A missing Id leaves component at its default, so the caller gets null rather than an
        // exception.
        _components.TryGetValue(packageId, out var component);
        return component;
    }

    public List<Component> GetComponents()
    {
        return _components.Values.ToList();
    }

    public List<Component> GetComponentsWithPlannedActions()
    {
        Log(LogLevel.Verbose, "Getting components with active PlannedAction...");
        // Only Install and Uninstall count; components planned as None or DoNothing are left out.
        return _components.Values
            .Where(c => c.PlannedAction is ComponentActionState.Install or ComponentActionState.Uninstall)
            .ToList();
    }

    /// <summary>
    /// Gets a list of components that failed during the Apply phase, based on ApplyHResult.
    /// </summary>
    /// <returns>A list of components with non-success ApplyHResult.</returns>
    public List<Component> GetFailedComponents()
    {
        Log(LogLevel.Verbose, "Getting components that failed during Apply phase...");
        // An exception while evaluating the filter is logged at Error and does not propagate to
        // the caller.
        try
        {
            var failed = _components.Values
                .Where(c => c.DidApplyFail)
                .ToList();
            Log(LogLevel.Verbose, $"Found {failed.Count} failed components.");
            return failed;
        }
        catch (Exception ex)
        {
            Log(LogLevel.Error, $"Error getting failed components: {ex.Message}");
            return []; // Return empty list on error
        }
    }

    public IEnumerable<ComponentRuntimeState> GetAllRuntimeStatesForPersistence()
    {
        // ToList builds new state objects at call time, so updating components after the call does
        // not change the returned snapshot.
        return _components.Values.Select(c => new ComponentRuntimeState
        {
            Id = c.Id,
            ExecutionStatus = c.ExecutionStatus,
            ApplyHResult = c.ApplyHResult,
            PlannedAction = c.PlannedAction,
            RequestedAction = c.RequestedAction,
            DetectedState = c.DetectedState
        }).ToList();
    }
    
    public void RestoreStates(List<ComponentRuntimeState>? restoredStates)
    {
        // A null list means there is nothing to restore.
        if (restoredStates is null) return;

        foreach (var state in restoredStates)
        {
            if (state.Id is null) continue;
            // Entries with a null or unknown Id are skipped; DetectedState is saved but not
            // written back, so the current run's detection stays in place.
            if (!_components.TryGetValue(state.Id, out var component)) continue;
            component.ExecutionStatus = state.ExecutionStatus;
            component.ApplyHResult    = state.ApplyHResult;
            component.PlannedAction   = state.PlannedAction;
            component.RequestedAction = state.RequestedAction;
        }
    }

    /// <summary>
    /// Returns in GB.
    /// </summary>
    public double CalculateRequiredSpace()
    {
        // Sums Size for components planned as Install or Uninstall, divides by 1024, then rounds
        // to three decimals by formatting and re-parsing; e.g. sizes 500 and 500 give 1000/1024 =
        // 0.9765625, formatted "0.977", returned as 0.977.
        return Convert.ToDouble((_components.Values
                                     .Where(c => c is { PlannedAction: ComponentActionState.Install or ComponentActionState.Uninstall })
                                     .Sum(c => c.Size) / 1024d).ToString("F3"));
    }
    
    public void UpdatePackageState(string packageId, PackageState state, int status)
    {
        if (_components.TryGetValue(packageId, out var component))
        {
            component.DetectedState = state; // Update the detected state first

            // None marks a package that no request has touched yet, and it becomes DoNothing; a
            // request that was already set is kept.
            if (component.RequestedAction == ComponentActionState.None)
            {
                component.RequestedAction = ComponentActionState.DoNothing;
            }

            Log(LogLevel.Verbose, $"Updated detected state for '{packageId}' to {state}. Default RequestedAction is DoNothing.");
        }
        else { Log(LogLevel.Verbose, $"UpdatePackageState: Unknown packageId '{packageId}'."); }
    }
    
    public void SetPackageRequestedAction(string packageId, ComponentActionState action, bool fromUser)
    {
        if (_components.TryGetValue(packageId, out var component))
        {
            component.RequestedAction = action;
            // Clearing the plan keeps an earlier Install or Uninstall out of
            // GetComponentsWithPlannedActions, CalculateRequiredSpace and GetRelevantProcessNames
            // until SetPackagePlannedAction writes a new one.
            component.PlannedAction = ComponentActionState.None;
            // fromUser is used only in this message.
            Log(LogLevel.Verbose, $"Set requested action for '{packageId}' to {action} (FromUser={fromUser}).");
        }
        else { Log(LogLevel.Verbose, $"SetPackageRequestedAction: Unknown packageId '{packageId}'."); }
    }
    
    public void SetPackagePlannedAction(string packageId, ComponentActionState plannedAction)
    {
        if (_components.TryGetValue(packageId, out var component))
        {
            // Written without checking RequestedAction; this value alone drives the
            // Install/Uninstall filters in this class.
            component.PlannedAction = plannedAction;
            Log(LogLevel.Verbose, $"Set planned action for '{packageId}' to {plannedAction}.");
        }
        else { Log(LogLevel.Verbose, $"SetPackagePlannedAction: Unknown packageId '{packageId}'."); }
    }

    public void UpdatePackageExecutionStatus(string packageId, ComponentExecutionStatus status)
    {
        if (_components.TryGetValue(packageId, out var component))
        {
            component.ExecutionStatus = status;
            Log(LogLevel.Verbose, $"Set execution status for '{packageId}' to {status}.");
        }
        else { Log(LogLevel.Verbose, $"UpdatePackageExecutionStatus: Unknown packageId '{packageId}'."); }
    }

    /// <summary>
    /// Updates the result of the execution (Apply phase) for a specific package.
    /// </summary>
    /// <param name="packageId">The ID of the package.</param>
    /// <param name="hResult">The HRESULT returned by OnExecutePackageComplete.</param>
    public void UpdatePackageApplyResult(string packageId, int hResult)
    {
        if (_components.TryGetValue(packageId, out var component))
        {
            // ApplyHResult is the value GetAllRuntimeStatesForPersistence saves, while ApplyResult
            // collapses it to Ok, Cancel or Error and is not persisted.
            component.ApplyHResult = hResult; // Store raw HRESULT first
            // Derive legacy Result enum based on HRESULT
            if (Hresult.Succeeded(hResult))
            {
                component.ApplyResult = Result.Ok;
            }
            else
            {
                // 1602 is the user-cancelled result code, reported wrapped as a Win32 HRESULT
                component.ApplyResult = hResult == unchecked((int)(0x80070000 | 1602))
                    ? Result.Cancel
                    : Result.Error;
            }

            Log(LogLevel.Verbose, $"Updated apply result for '{packageId}'. HResult={hResult}, Derived Result={component.ApplyResult}.");
        }
        else { Log(LogLevel.Verbose, $"UpdatePackageApplyResult called for unknown packageId '{packageId}'."); }
    }

    public IEnumerable<string> GetRelevantProcessNames()
    {
        Log(LogLevel.Verbose, "Getting list of relevant process names based on planned actions...");
        // Returned without ToList, so the filter runs when the caller enumerates and sees the
        // planned actions at that moment; Distinct compares names case-sensitively.
        return _components.Values
            .Where(c => c is { PlannedAction: ComponentActionState.Install or ComponentActionState.Uninstall } &&
                        !string.IsNullOrEmpty(c.ProcessName)) // Filter out null/empty first
            .Select(c => c.ProcessName)                       // Select the process name
            .Distinct();
    }

    private void Log(LogLevel level, string message)
    {
        // Every message reaches the engine at Standard level, with the requested level only
        // written into the text, e.g. "[Verbose][ComponentService] Getting ...".
        _engine.Log(LogLevel.Standard, $"[{level}][ComponentService] {message}");
    }

    private void FillComponentsList()
    {
        foreach (var package in _bundleInfo.Packages)
        {
            // InstalledSize is divided by 1024 twice, and CalculateRequiredSpace divides once more
            // to report GB; e.g. 524,288,000 gives 500.
            double size = package.InstalledSize / 1024d / 1024d;
            // Packages without an Id are skipped here, and those without a DisplayName are skipped
            // below.
            if (package.Id is null) { continue; }
            // processName stays null when the Id has no entry in the map.
            Consts.ApplicationsProcessName.TryGetValue(package.Id, out var processName);

            // This package gets 2000 added, in the same units as size, before the truncation to
            // long.
            if (package.Id.Equals("RM_ServerFeature"))
            {
                size += 2000;
            }

            if (package.DisplayName is not null)
            {
                // The long cast truncates Size, so 500.9 becomes 500.
                _components.Add(package.Id, new Component(package.Id, package.DisplayName)
                {
                    FeatureId = package.Id,
                    Version = package.Version,
                    EstimatedInstallTimeMinutes = 1,
                    IsPrerequisite = IsPrerequisite(package.Id),
                    Size = (long)size,
                    ProcessName = processName
                });
            }
        }
    }
    
    private bool IsPrerequisite(string packageId)
    {
        // Finds the first application-data package entry whose Id matches and returns its
        // PrereqPackage flag.
        return _bootstrapperApplicationData.Bundle.Packages.FirstOrDefault(p => p.Value.Id == packageId).Value.PrereqPackage;
    }
}
