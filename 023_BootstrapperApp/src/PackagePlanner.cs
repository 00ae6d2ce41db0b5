/*
 * Decides package by package what the Burn engine should do during planning and how many bytes
 * each planned package adds. Plan writes the chosen state both to the engine's event arguments and
 * to the Component, so later disk-space and display code see the same choice. Database, driver and
 * upgrade-service packages depend on which other components are checked; prerequisites take the
 * engine's recommendation; other components follow their own checkbox. Checked state is read from
 * the lists given at construction, so the user's choices must be settled before planning begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BootstrapperApp.Installer.WiXBoostrapperApp;
using BootstrapperApp.Model;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp;

public class PackagePlanner
{
    private readonly IReadOnlyList<Component> _components;
    private readonly IReadOnlyList<Component> _features;
    private readonly BundleInfo _bundleInfo;

    private readonly Dictionary<string, Action<Component, PlanPackageBeginEventArgs>> _packageHandlers;

    public PackagePlanner(IReadOnlyList<Component> components, IReadOnlyList<Component> features,
        BundleInfo bundleInfo)
    {
        _components = components;
        _features = features;
        _bundleInfo = bundleInfo;

        _packageHandlers = new()
        {
            { Consts.SqlServerExpressPackageId, HandleDatabaseDependencies },
            { Consts.SqlServerExpressCuPackageId, HandleDatabaseDependencies },
            { Consts.PritatroDriverPackageId, HandleDriverDependencies },
            { Consts.FlashzapDriverPackageId, HandleDriverDependencies },
            { Consts.RmUpgradeServicePackageId, HandleUpgradeServicePackage }
        };
    }

    public long Plan(Component component, PlanPackageBeginEventArgs e)
    {
        // A checked package that is already present is repaired (Mend) and reports no extra disk
        // space, skipping every handler below.
        if (component.Checked && component.DetectedState == PackageState.Present)
        {
            e.State = RequestState.Mend;
            return 0;
        }

        // Dispatch order matters: a package in the handler table never reaches the prerequisite
        // branch, even if it is marked as a prerequisite.
        if (_packageHandlers.TryGetValue(component.PackageId, out var handler))
            handler(component, e);
        else if (component.IsPrerequisite)
            HandlePrerequisite(component, e);
        else
            HandleStandardComponent(component, e);

        return CalculateRequiredDiskSpace(component);
    }

    private void HandleDatabaseDependencies(Component component, PlanPackageBeginEventArgs e)
    {
        if (!IsComponentChecked(Consts.RmServerFeaturePackageId))
            SetStateToAbsent(component, e);
    }

    private void HandleDriverDependencies(Component component, PlanPackageBeginEventArgs e)
    {
        if (!IsComponentChecked(Consts.RmDeviceProgrammerPackageId) &&
            !IsComponentChecked(Consts.CpsFeaturePackageId) &&
            !IsComponentChecked(Consts.CpsLiteFeaturePackageId))
            SetStateToAbsent(component, e);
    }

    private void HandleUpgradeServicePackage(Component component, PlanPackageBeginEventArgs e)
    {
        var hasDependentComponents = IsComponentChecked(Consts.RmServerFeaturePackageId) ||
                                     IsComponentChecked(Consts.RmDeviceProgrammerPackageId) ||
                                     IsComponentChecked(Consts.RmJobProcessorPackageId);

        // Unlike the other dependency rules, this one also forces the checkbox on, so the upgrade
        // service is planned whenever any of the three components that need it is chosen.
        if (hasDependentComponents)
        {
            component.RequestState = e.RecommendedState;
            component.Checked = true;
        }
        else
            SetStateToAbsent(component, e);
    }

    private void HandlePrerequisite(Component component, PlanPackageBeginEventArgs e)
    {
        // Only the Component is updated; e.State keeps whatever the engine set, which is how the
        // recommendation takes effect.
        component.RequestState = e.RecommendedState;
    }

    private void HandleStandardComponent(Component component, PlanPackageBeginEventArgs e)
    {
        if (component.Checked)
        {
            e.State = RequestState.Present;
            component.RequestState = RequestState.Present;
        }
        else
        {
            // Unchecked but already installed requests None, leaving it in place rather than
            // removing it; unchecked and not installed requests Absent.
            var newState = e.CurrentState == PackageState.Present ? RequestState.None : RequestState.Absent;
            SetComponentState(component, e, newState);
        }
    }

    private bool IsComponentChecked(string packageId)
    {
        // An id with no matching component counts as unchecked; if ids repeat, the first match
        // wins.
        return _components.FirstOrDefault(c => c.PackageId.Equals(packageId))?.Checked ?? false;
    }

    private bool IsFeatureChecked(string packageId)
    {
        return _features.FirstOrDefault(f => f.PackageId.Equals(packageId))?.Checked ?? false;
    }

    private void SetStateToAbsent(Component component, PlanPackageBeginEventArgs e)
    {
        e.State = RequestState.Absent;
        component.RequestState = RequestState.Absent;
    }

    private void SetComponentState(Component component, PlanPackageBeginEventArgs e, RequestState state)
    {
        e.State = state;
        component.RequestState = state;
    }

    private long CalculateRequiredDiskSpace(Component component)
    {
        // The size is found by matching the package display name to the component name, not by id;
        // any other state or no match yields 0.
        return component.RequestState is RequestState.Present or RequestState.Mend
            ? _bundleInfo.Packages.FirstOrDefault(p => p.DisplayName == component.Name)?.InstalledSize ?? 0
            : 0;
    }
}
