/*
 * Runs the installer's program end to end against an in-process engine, with no real engine or
 * machine changes. Start writes the bundle data file, builds a SilentRun that serves as both
 * program and engine, and starts the program with the given command-line arguments. The program's
 * engine requests are queued. Start then runs the queue until it is empty, so requests that
 * callbacks make along the way are served too. Each test then checks the recorded plan, the
 * simulated installed set and the quit code.
 */
using Bootstrapper;
using WixToolset.BootstrapperApplicationApi;
using Xunit;

/// <summary>
/// The installer's program run silently as the engine starts it (OnCreate, Run) over the bundle's
/// data beside it, with an engine that answers Detect, Plan and Apply through the program's
/// callbacks in the engine's order.
/// </summary>
public class SilentModeTests
{
    [Fact]
    public void QuietUninstallRemovesTheInstalledApplicationAndItsDrivers()
    {
        // All four packages start installed, so the uninstall plan offers Absent for each one, and
        // Apply removes every package the program leaves at Absent.
        var run = SilentRun.Start(
            [("VC_REDIST_X64", true), ("pritatroRadioDriver", true), ("pritatroFlashzapDriver", true), ("CPS", false)],
            installed: ["VC_REDIST_X64", "pritatroRadioDriver", "pritatroFlashzapDriver", "CPS"],
            "/uninstall", "/quiet");

        Assert.Equal(RequestState.Absent, run.Planned["CPS"]);
        Assert.Equal(RequestState.Absent, run.Planned["pritatroRadioDriver"]);
        Assert.DoesNotContain("CPS", run.Installed);
        Assert.DoesNotContain("pritatroFlashzapDriver", run.Installed);
        // QuitCode stays null unless the program calls Quit, so 0 here means the program did quit,
        // and with success.
        Assert.Equal(0, run.QuitCode);
    }

    [Fact]
    public void PassiveInstallAppliesThePlanAndEndsWithItsExitCode()
    {
        // Nothing is installed, so the plan offers Present for both packages and Apply adds CPS.
        var run = SilentRun.Start(
            [("VC_REDIST_X64", true), ("CPS", false)],
            installed: [],
            "/passive", "ISFeatureInstall=CPS");

        Assert.Contains("CPS", run.Installed);
        Assert.Equal(0, run.QuitCode);
    }

    [Fact]
    public void PassiveInstallThatNeedsARestartEndsWith3010()
    {
        // The engine's Apply completes with RestartRequired, even though each package reports no
        // restart. The program's exit code therefore comes from the restart flag alone.
        var run = SilentRun.Start(
            [("VC_REDIST_X64", true), ("CPS", false)],
            installed: [], new Dictionary<string, string>(), ApplyRestart.RestartRequired,
            "/passive", "ISFeatureInstall=CPS");

        Assert.Contains("CPS", run.Installed);
        Assert.Equal(3010, run.QuitCode);
    }

    [Fact]
    public void QuietRmInstallNamingNoComponentsStopsBeforeApply()
    {
        // The ApplicationType variable picks the radio management application type. No feature
        // argument is given, so the program quits with a non-zero code and never asks the engine
        // to apply.
        var run = SilentRun.Start(
            [("VC_REDIST_X64", true), ("RM_ServerFeature", false)],
            installed: [], new Dictionary<string, string> { ["ApplicationType"] = "RadioManagementApplicationType" }, ApplyRestart.None,
            "/quiet");

        Assert.Empty(run.Installed);
        Assert.NotEqual(0, run.QuitCode);
    }

    [Fact]
    public void BundleDataWithAPackageOverTwoGigabytesLoads()
    {
        // This one package's size, 3221225472 bytes (3 GiB), is larger than Int32.MaxValue
        // (2147483647), so the loader must read it as a long. No bundle properties element is
        // written.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, BootstrapperApplicationData.DefaultFileName),
            "<BootstrapperApplicationData xmlns=\"http://wixtoolset.org/schemas/v4/BootstrapperApplicationData\">" +
            "<WixPackageProperties Package=\"CPS\" DisplayName=\"CPS\" InstalledSize=\"3221225472\" Version=\"1.0\" PrereqPackage=\"false\" />" +
            "</BootstrapperApplicationData>");

        Assert.Equal(3221225472L, Bootstrapper.BundleInfoLoader.BundleInfoLoader.Load().Packages.Single().InstalledSize);
    }

    /// <summary>
    /// The program over an engine that queues each request and answers it once the program's
    /// thread is free, as the engine does: detection reports the installed packages, a plan offers
    /// the state the action asks for, and Apply executes what was planned.
    /// </summary>
    private class SilentRun : WiXBoostrapperApp, IEngine
    {
        /// <summary>
        /// Holds the engine requests that arrive while the program is running. Start drains it
        /// after Run returns, which keeps each callback off the caller's stack.
        /// </summary>
        private readonly Queue<Action> _requests = new();
        private readonly Dictionary<string, string> _variables = new();
        private string[] _packages;
        /// <summary>
        /// Simulates the machine's installed packages. Detect reads it, Plan uses it to choose the
        /// offered state, and Apply changes it.
        /// </summary>
        public HashSet<string> Installed { get; private set; }
        public Dictionary<string, RequestState> Planned { get; } = new();
        /// <summary>
        /// Nullable, so that a program that never quits can be told apart from an exit code of 0.
        /// </summary>
        public int? QuitCode { get; private set; }
        private ApplyRestart _restart;

        public static SilentRun Start((string Id, bool Prereq)[] packages, string[] installed, params string[] args) =>
            Start(packages, installed, new Dictionary<string, string>(), ApplyRestart.None, args);

        /// <summary>With the bundle's variables as the engine holds them, and the restart that Apply reports.</summary>
        public static SilentRun Start((string Id, bool Prereq)[] packages, string[] installed, Dictionary<string, string> variables, ApplyRestart restart, params string[] args)
        {
            // Overwrites the data file beside the test binaries on every run. Every package gets
            // the same size and version, and only its id and prerequisite flag vary.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, BootstrapperApplicationData.DefaultFileName),
                "<BootstrapperApplicationData xmlns=\"http://wixtoolset.org/schemas/v4/BootstrapperApplicationData\">" +
                "<WixBundleProperties DisplayName=\"Test bundle\" />" +
                string.Concat(packages.Select(p => $"<WixPackageProperties Package=\"{p.Id}\" DisplayName=\"{p.Id}\" InstalledSize=\"1048576\" Version=\"1.0\" PrereqPackage=\"{(p.Prereq ? "true" : "false")}\" />")) +
                "</BootstrapperApplicationData>");
            // Copies the installed ids into a set, so Apply can add and remove them without
            // touching the caller's array.
            var run = new SilentRun { _packages = packages.Select(p => p.Id).ToArray(), Installed = [.. installed], _restart = restart };
            foreach (var variable in variables) run._variables[variable.Key] = variable.Value;
            // The program's engine is this same object, so its calls to Detect, Plan, Apply and
            // Quit come back to the IEngine members below.
            run.engine = run;
            run.OnCreate(new CreateEventArgs(BootstrapperCommand.FromArgs(args)));
            // The loop below keeps running until the queue is empty, so a Plan queued by a detect
            // callback, or an Apply queued by a plan callback, still runs.
            run.Run();
            while (run._requests.Count > 0) run._requests.Dequeue()();
            return run;
        }

        void IEngine.Detect() => _requests.Enqueue(() =>
        {
            OnDetectBegin(new DetectBeginEventArgs());
            foreach (var id in _packages)
                OnDetectPackageComplete(new DetectPackageCompleteEventArgs(id, 0, Installed.Contains(id) ? PackageState.Present : PackageState.Absent));
            OnDetectComplete(new DetectCompleteEventArgs(0));
        });

        void IEngine.Plan(LaunchAction action) => _requests.Enqueue(() =>
        {
            OnPlanBegin(new PlanBeginEventArgs());
            foreach (var id in _packages)
            {
                var installed = Installed.Contains(id);
                // Uninstall offers Absent only for installed packages, and Repair offers Repair
                // only for installed ones. Any other action offers Present for missing packages
                // and None for present ones.
                var args = new PlanPackageBeginEventArgs(id, action switch
                {
                    LaunchAction.Uninstall => installed ? RequestState.Absent : RequestState.None,
                    LaunchAction.Repair => installed ? RequestState.Repair : RequestState.None,
                    _ => installed ? RequestState.None : RequestState.Present
                });
                OnPlanPackageBegin(args);
                // Records the state after the program's OnPlanPackageBegin callback, because the
                // callback may change args.State.
                Planned[id] = args.State;
            }
            OnPlanComplete(new PlanCompleteEventArgs(0));
        });

        void IEngine.Apply(IntPtr hwndParent) => _requests.Enqueue(() =>
        {
            OnApplyBegin(new ApplyBeginEventArgs());
            // Packages planned as None are skipped. Absent removes a package, and any other state
            // adds it; adding an id that is already present leaves the set unchanged.
            foreach (var (id, state) in Planned.Where(p => p.Value != RequestState.None))
            {
                OnExecutePackageBegin(new ExecutePackageBeginEventArgs(id, true));
                if (state == RequestState.Absent) Installed.Remove(id); else Installed.Add(id);
                OnExecutePackageComplete(new ExecutePackageCompleteEventArgs(id, 0, ApplyRestart.None));
            }
            OnApplyComplete(new ApplyCompleteEventArgs(0, _restart));
        });

        void IEngine.Quit(int exitCode) => QuitCode = exitCode;
        void IEngine.Log(LogLevel level, string message) { }
        bool IEngine.ContainsVariable(string name) => _variables.ContainsKey(name);
        /// <summary>
        /// Returns null for a variable the engine has never set.
        /// </summary>
        string IEngine.GetVariableString(string name) => _variables.GetValueOrDefault(name);
        void IEngine.SetVariableString(string name, string value, bool formatted) => _variables[name] = value;
        void IEngine.CloseSplashScreen() { }
    }
}
