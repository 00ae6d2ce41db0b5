/*
 * Tracks the installer's flow state and decides what each bundle package should be planned to do.
 * Engine callbacks call the Handle methods, which move _currentState through Detecting, Ready,
 * Planning, Planned, Applying and Completed, or into Failed or Cancelled. SetState raises
 * StateChanged only on a real change. DeterminePackagePlanState reads user choices from
 * IComponentService and engine variables through IEngineManager. It applies fixed rules for SQL
 * Express, drivers, the upgrade service and prerequisites, then falls back to the user's requested
 * action. LogSystemInformation writes the capability checks from ISystemInfoCreator to the engine
 * log.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Bootstrapper.Shared;
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Models;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using Bootstrapper.Shared.Validation;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Services;

/// <summary>
/// Manages the overall installation workflow, state, and decision-making based on Burn engine events.
/// </summary>
public class InstallationManager : IInstallationManager
{
    private readonly IEngineManager _engineManager;
    private readonly IComponentService _componentService;
    private readonly IEngine _engine;
    private readonly ISystemInfoCreator _systemInfoCreator;

    /// <summary>
    /// Every change after construction goes through SetState, so the log and StateChanged always
    /// follow each transition.
    /// </summary>
    private InstallFlowState _currentState;
    public InstallFlowState CurrentState => _currentState;

    /// <summary>
    /// Raised with the new state after the field is updated, so handlers reading CurrentState see
    /// the new value.
    /// </summary>
    public event EventHandler<InstallFlowState>? StateChanged;

    public InstallationManager(
        IEngineManager engineManager,
        IComponentService componentService,
        IEngine engine,
        ISystemInfoCreator systemInfoCreator)
    {
        _engineManager = engineManager;
        _componentService = componentService;
        _engine = engine;
        _systemInfoCreator = systemInfoCreator;

        Log(LogLevel.Verbose, "InstallationManager created and dependencies injected.");

        SetState(InstallFlowState.Initializing);
    }

    /// <summary>
    /// The rules run in order and the first one that returns decides the result: SQL gating, SQL
    /// upgrade parameters, driver gating, the upgrade service, prerequisites, then the user
    /// mapping. An id that matches none of the named packages goes straight to the prerequisite or
    /// user rule.
    /// </summary>
    public RequestState DeterminePackagePlanState(string packageId, PackageState currentState, RequestState recommendedState, ComponentActionState requestedAction, bool isPrerequisite)
    {
        Log(LogLevel.Verbose, $"Determining plan for '{packageId}'. Current={currentState}, Recommended={recommendedState}, Requested={requestedAction}, IsPrereq={isPrerequisite}");

        // Optional Component Dependency Checks
        if (packageId.Equals("sqlServer2022Express") || packageId.Equals("sqlServer2022ExpressCu"))
        {
            // Both SQL packages are dropped unless RM_ServerFeature is requested for Install
            // specifically. Unlike the other checks, Repair does not count here.
            if (!IsComponentActionRequested("RM_ServerFeature", ComponentActionState.Install))
            {
                Log(LogLevel.Standard, $"SQL Express ('{packageId}') disabled because required 'RmServerFeature' is not requested for install.");
                return RequestState.Absent;
            }
        }

        if (packageId.Equals("sqlServer2022Express"))
        {
            try
            {
                // Only the part before the first dot is compared. For example, a target of
                // "16.0.1000" gives 16 and a current "15.0.2000" gives 15; because 15 < 16, the
                // upgrade parameters are set.
                var sqlServerExpressUpdateVersion = _engineManager.GetVariableString("SqlServerExpressTargetVersion");
                var sqlServerExpressUpdateMajorVersion = int.Parse(sqlServerExpressUpdateVersion.Split('.')[0]);
                var currentSqlServerVersion = _engineManager.GetVariableString("SqlVersion");
                var currentSqlServerMajorVersion = int.Parse(currentSqlServerVersion.Split('.')[0]);
                if(currentSqlServerMajorVersion < sqlServerExpressUpdateMajorVersion)
                {
                    Log(LogLevel.Verbose, $"SQL Server upgrade from version '{currentSqlServerVersion}' to '{sqlServerExpressUpdateVersion}' detected. Setting upgrade parameters.");
                    // This switches SQL setup to an in-place upgrade of the named instance. An
                    // equal or higher current major version leaves the variable unchanged.
                    _engineManager.SetStringVariable("SQLServerInstallationParameters", "/ACTION=UPGRADE /INSTANCENAME=MOTORMSVR2 /Q /IACCEPTSQLSERVERLICENSETERMS /SKIPRULES=RebootRequiredCheck");
                }
            }
            catch (Win32Exception)
            {
                // Reading either variable raised Win32Exception. The default parameters stay and
                // the package continues to the later rules.
                Log(LogLevel.Verbose, $"SQL Server package '{packageId}' currently is not installed. Continue installation with the default installation parameters.");
            }
            catch (Exception ex)
            {
                // Any other failure, such as int.Parse meeting a non-numeric part, removes the SQL
                // package from the plan.
                Log(LogLevel.Error, $"Error while processing the SQL Server installation parameters: {ex.Message}. Aborting installation of the SQL Server package.");
                return RequestState.Absent;
            }
        }

        if (packageId.Equals("pritatroFlashzapDriver") || packageId.Equals("pritatroRadioDriver"))
        {
            // Either driver stays in the plan if any one of the three applications is requested
            // for Install or Repair.
            if (!(IsComponentActionRequested("RM_Device_Programmer", ComponentActionState.Install, ComponentActionState.Repair) ||
                  IsComponentActionRequested("CPS", ComponentActionState.Install, ComponentActionState.Repair) ||
                  IsComponentActionRequested("CPSLite", ComponentActionState.Install, ComponentActionState.Repair)))
            {
                Log(LogLevel.Standard, $"Driver ('{packageId}') disabled because required application is not requested for install/repair.");
                return RequestState.Absent;
            }
        }

        // Dependency Met -> Install/Upgrade Logic for Service
        if (packageId.Equals("RM_Upgrade_Service"))
        {
            // Any one of these three features requested for Install or Repair keeps the service.
            // An existing install (Present or Obsolete) is then repaired; otherwise it is
            // installed.
            var isRmServerFeatureRequested = IsComponentActionRequested("RM_ServerFeature", ComponentActionState.Install, ComponentActionState.Repair);
            var isRmDeviceProgrammerRequested = IsComponentActionRequested("RM_Device_Programmer", ComponentActionState.Install, ComponentActionState.Repair);
            var isRmJobProcessorRequested = IsComponentActionRequested("RM_Job_Processor", ComponentActionState.Install, ComponentActionState.Repair);

            if (isRmServerFeatureRequested || isRmDeviceProgrammerRequested || isRmJobProcessorRequested)
            {
                Log(LogLevel.Verbose, $"Dependencies for '{packageId}' are met. Forcing Install/Repair.");
                var isPresent = currentState == PackageState.Obsolete || currentState == PackageState.Present;
                return isPresent ? RequestState.Repair : RequestState.Present;
            }

            // If dependency not met:
            var isCurrentlyPresent = currentState == PackageState.Obsolete || currentState == PackageState.Present;
            // With no requesting feature, an installed service is left in place rather than
            // removed, and a missing one stays absent.
            if (isCurrentlyPresent)
            {
                // Installed already -> None
                Log(LogLevel.Standard, $"RmUpgradeService dependency not met, but package is Present. Planning no action.");
                return RequestState.None;
            }
            else
            {
                // Not installed -> Absent
                return RequestState.Absent;
            }
        }

        // Prerequisites
        if (isPrerequisite)
        {
            // Prerequisites ignore requestedAction: present ones get None and absent ones get
            // Present.
            if (currentState == PackageState.Obsolete || currentState == PackageState.Present)
            {
                Log(LogLevel.Standard, $"Prerequisite '{packageId}' is already present. Planning no action (None).");
                return RequestState.None;
            }
            Log(LogLevel.Standard, $"Prerequisite '{packageId}' is absent. Planning for installation (Present).");
            return RequestState.Present;
        }

        // Map from User Selection
        var result = MapUserActionToRequestState(requestedAction, currentState);
        
        Log(LogLevel.Verbose, $"Final determined RequestState for '{packageId}': {result}");
        return result;
    }

    #region Event Handlers

    public void HandleDetectionStart() => SetState(InstallFlowState.Detecting);

    /// <summary>
    /// The detect status code decides between Ready and Failed.
    /// </summary>
    public void HandleDetectionComplete(int status)
    {
        SetState(Hresult.Succeeded(status) ? InstallFlowState.Ready : InstallFlowState.Failed);
    }

    public void HandlePlanStart() => SetState(InstallFlowState.Planning);

    /// <summary>
    /// The returned flag matches the state that was set: true with Planned, false with Failed.
    /// </summary>
    public bool HandlePlanResult(int status)
    {
        var succeeded = Hresult.Succeeded(status);
        Log(LogLevel.Verbose, $"Handling plan result. Succeeded: {succeeded}");

        if (succeeded)
        {
            SetState(InstallFlowState.Planned);
            return true;
        }

        Log(LogLevel.Error, "Plan phase failed.");
        SetState(InstallFlowState.Failed);
        return false;
    }

    public void HandleApplyBegin() => SetState(InstallFlowState.Applying);

    public void HandleApplyComplete(int status)
    {
        // Don't overwrite if already Cancelled
        if (_currentState == InstallFlowState.Cancelled)
        {
            // A Cancelled state set earlier by HandleUserCancel or error 1602 stays final, even if
            // apply then reports a failing status.
            Log(LogLevel.Verbose, "HandleApplyComplete: State is already 'Cancelled', not changing.");
            return;
        }
        SetState(Hresult.Succeeded(status) ? InstallFlowState.Completed : InstallFlowState.Failed);
    }

    public void HandleUserCancel() => SetState(InstallFlowState.Cancelled);

    /// <summary>
    /// Every code other than 1602 ends in Failed. errorMessage is not read.
    /// </summary>
    public void HandleError(int errorCode, string errorMessage)
    {
        // 1602 -> User canceled
        if (errorCode == 1602)
        {
            SetState(InstallFlowState.Cancelled);
            return;
        }
        SetState(InstallFlowState.Failed);
    }

    public void LogSystemInformation()
    {
        Log(LogLevel.Standard, "========== System Information Check ==========");
        // Exceptions from the calls below are logged in the catch, and the finally block writes
        // the closing banner on every path, including the early return.
        try
        {
            var requiredSpace = _componentService.CalculateRequiredSpace();
            // isSqlServerNeeded is fixed to true, whatever components are selected.
            bool isSqlServerNeeded = true; // Assume needed for a robust check here.         
            // The value passes through an int cast before it reaches the double
            // requiredDiskSpaceInGb parameter, so any fraction is dropped.
            var items = _systemInfoCreator.GetEnvironmentCapabilityItems((int)requiredSpace, isSqlServerNeeded);
            if (!items.Any())
            {
                Log(LogLevel.Standard, "No system information items were generated to log.");
                return;
            }
            
            foreach (var item in items)
            {
                // Each line reads "name: value -> Status: status", with " - message" added only
                // when a message exists.
                var statusString = $"{item.ValidationResult.Status}";
                if (!string.IsNullOrEmpty(item.ValidationResult.Message))
                {
                    statusString += $" - {item.ValidationResult.Message}";
                }
                
                Log(LogLevel.Standard, $"  - {item.ItemName}: {item.ItemValue} -> Status: {statusString}");
            }
        }
        catch (Exception ex)
        {
            Log(LogLevel.Error, $"Failed to log system information: {ex.Message}");
        }
        finally 
        {
            Log(LogLevel.Standard, "======== End System Information Check ========");
        }
    }
    #endregion

    #region Helper Methods

    private void SetState(InstallFlowState newState)
    {
        // Setting the current state again does nothing: no log line and no event.
        if (_currentState != newState)
        {
            Log(LogLevel.Standard, $"Installation flow state changing from {_currentState} to {newState}");
            _currentState = newState;
            StateChanged?.Invoke(this, _currentState);
        }
    }

    private void Log(LogLevel level, string message)
    {
        // With a null engine, messages are silently dropped.
        _engine?.Log(level, $"[InstallationManager] {message}");
    }

    /// <summary>
    /// An unknown component id returns false. Otherwise the result is true when its RequestedAction
    /// is one of the listed actions.
    /// </summary>
    private bool IsComponentActionRequested(string packageId, params ComponentActionState[] desiredActions)
    {
        var component = _componentService.GetComponent(packageId);
        return component != null && desiredActions.Contains(component.RequestedAction);
    }

    /// <summary>
    /// Obsolete counts as present here, as it does in the other checks of this class. Install and
    /// Repair both give Repair on a present package and Present on a missing one.
    /// </summary>
    private static RequestState MapUserActionToRequestState(ComponentActionState requestedAction, PackageState currentState)
    {
        var isPresent = currentState == PackageState.Obsolete || currentState == PackageState.Present;

        switch (requestedAction)
        {
            case ComponentActionState.Install: return isPresent ? RequestState.Repair : RequestState.Present;
            case ComponentActionState.Repair: return isPresent ? RequestState.Repair : RequestState.Present;
            case ComponentActionState.Uninstall: return RequestState.Absent;
            // KeepInstalled and any unlisted action keep things as they are: None when present,
            // Absent when not.
            case ComponentActionState.KeepInstalled:
            default: return isPresent ? RequestState.None : RequestState.Absent;
        }
    }
    #endregion
}
