using Bootstrapper.Services;
using Bootstrapper.Shared.Enums;
using WixToolset.BootstrapperApplicationApi;
using Xunit;

public class InstallationManagerTests
{
    /// <summary>
    /// The plan follows the user's choice against what is installed: a requested package is
    /// installed, or repaired when present; an unrequested one is kept when present and left out
    /// when absent; a missing prerequisite is installed and a present one left alone.
    /// </summary>
    [Fact]
    public void PlanFollowsTheUsersChoiceAndInstallsMissingPrerequisites()
    {
        var manager = new InstallationManager(null, null, new StandInEngine(), null);

        Assert.Equal(RequestState.Present, manager.DeterminePackagePlanState("CPS", PackageState.Absent, RequestState.Absent, ComponentActionState.Install, false));
        Assert.Equal(RequestState.Repair, manager.DeterminePackagePlanState("CPS", PackageState.Present, RequestState.None, ComponentActionState.Install, false));
        Assert.Equal(RequestState.None, manager.DeterminePackagePlanState("Tuner", PackageState.Obsolete, RequestState.Present, ComponentActionState.KeepInstalled, false));
        Assert.Equal(RequestState.Absent, manager.DeterminePackagePlanState("Tuner", PackageState.Absent, RequestState.Present, ComponentActionState.None, false));
        Assert.Equal(RequestState.Present, manager.DeterminePackagePlanState("VC_REDIST_X64", PackageState.Absent, RequestState.None, ComponentActionState.None, true));
        Assert.Equal(RequestState.None, manager.DeterminePackagePlanState("VC_REDIST_X64", PackageState.Present, RequestState.Present, ComponentActionState.None, true));
    }
}
