/*
 * Hosts the bundle's bootstrapper application. It builds services, reads the command line,
 * restores saved state after a reboot and starts detection. With full display it then runs a WPF
 * window on its own STA thread; with any other display the rest of the run is driven from engine
 * callbacks. The callbacks update the component service and installation manager, forward events
 * to the static SharedUiService, and write _finalExitCode, which Run or OnApplyComplete passes to
 * Engine.Quit. OnCreate must set Command and BaManifest before Run, and services must exist before
 * command-line parsing, which writes selections into the component service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using WixToolset.BootstrapperApplicationApi;
using Bootstrapper.Shared;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using Bootstrapper.Shared.Models;
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.EventArgs;
using Bootstrapper.Services;
using Bootstrapper.Services.System;
using Bootstrapper.UI.Services;
using BootstrapperApp.ViewModel;
using Bootstrapper.BundleInfoLoader;
using App = BootstrapperApp.App;
using InstallerSequenceProvider = BootstrapperApp.Installer.InstallerSequenceProvider;
using ApplyCompleteEventArgs = WixToolset.BootstrapperApplicationApi.ApplyCompleteEventArgs;
using ErrorEventArgs = WixToolset.BootstrapperApplicationApi.ErrorEventArgs;
using PlanCompleteEventArgs = WixToolset.BootstrapperApplicationApi.PlanCompleteEventArgs;

namespace Bootstrapper
{
    public partial class WiXBoostrapperApp : BootstrapperApplication
    {
        /// <summary>
        /// Captured on the UI thread in RunUiMode and handed to WpfDispatcherService, so UI-bound
        /// work can be marshalled onto that thread.
        /// </summary>
        private Dispatcher _uiDispatcher;
        private IEngineManager _engineManager;
        private IComponentService _componentService;
        private ISystemInfoCreator _systemInfoCreator;
        /// <summary>
        /// Set only by SetCancellation and never cleared here; OnProgress, OnExecuteProgress and
        /// OnExecutePackageBegin copy it into args.Cancel each time they run.
        /// </summary>
        private bool _shouldCancel = false;
        /// <summary>
        /// True when the command reports an unexpected resume; OnDetectComplete reads it to
        /// re-select absent components.
        /// </summary>
        private bool _isInterruptedRecovery;

        /// <summary>
        /// Set by a /noreboot argument. It makes restart cases end with exit code 3010 through
        /// HandleRebootSuppression or the OnApplyComplete override, instead of requesting a
        /// restart.
        /// </summary>
        private bool _noReboot = false;
        /// <summary>
        /// Created only when BaManifest is present, so every use in the callbacks goes through the
        /// null-conditional operator.
        /// </summary>
        private InstallationManager _installationManager;
        private IServiceProvider _serviceProvider;
        private IZipService _zipService;
        private ILogService _logService;
        private IHardwareChecker _hardwareChecker;
        /// <summary>
        /// Volatile because the catch in Run, the UI thread's catch block and the engine callbacks
        /// all write it, and Run and OnApplyComplete read it to quit; the last write wins.
        /// </summary>
        private volatile int _finalExitCode = 0;
        /// <summary>
        /// Counts automatic retries for the service error codes handled in OnError. It is capped at
        /// 3 and nothing here resets it, so the cap spans the whole run.
        /// </summary>
        private int _serviceStartRetryCount = 0;

        /// <summary>
        /// Static so UI-side code can reach it. It is assigned on the UI thread and reset to null
        /// when that thread ends; in silent runs it stays null and every Raise call on it is
        /// skipped.
        /// </summary>
        public static IBootstrapperService SharedUiService { get; private set; } = null;
        /// <summary>
        /// Lets OnError show the newer-version message and exit request only on the first such
        /// error.
        /// </summary>
        public bool IsNewerVersionBlockHandled { get; set; } = false;

        public IBootstrapperApplicationData BaManifest { get; private set; } = null;
        public IBootstrapperCommand Command { get; private set; }
        internal IEngine Engine => engine;
        internal App App { get; private set; } = null;
        public BundleInfo BundleInfo { get; private set; } = null;
        /// <summary>
        /// Runs on the BA thread: services, command line, optional state restore, detect, then
        /// either a blocking UI session or a silent start that returns early. Failures thrown
        /// during setup land in the catch and become the exit code.
        /// </summary>
        protected override void Run()
        {
            try
            {
                Engine.Log(LogLevel.Standard, $"******** {GetType().Name}.Run() started. ********");

                //1. Instantiate Services
                InitializeBaServices();

                //2. Parse Command line
                ParseCommandLine();
                // The manager is null when no manifest was created, and then no flow-state changes
                // reach the UI.
                if (_installationManager != null)
                {
                    _installationManager.StateChanged += InstallationManager_StateChanged;
                }

                // Restoring happens before Engine.Detect so that restored component states are
                // already in the component service when detection and planning callbacks read
                // them.
                if (Command?.Resume == ResumeType.RebootPending)
                {
                    LoadStateAfterReboot();
                }

                //3. Plan
                Engine.Detect();
                // Only recorded here; OnDetectComplete acts on it by re-requesting installs.
                if (Command?.Resume == ResumeType.Unexpected)
                {
                    _isInterruptedRecovery = true;
                }

                // A null command gives Unknown, and every value except Full, including Passive,
                // None and Unknown, takes the silent branch.
                Display display = Command?.Display ?? Display.Unknown;
                Engine.Log(LogLevel.Verbose, $"Determined Display Level: {display}");
                // Copies the bundle's original source path into InstallerDirectory; false means
                // the value is stored unformatted.
                Engine.SetVariableString("InstallerDirectory", Engine.GetVariableString("WixBundleOriginalSource"), false);

                //4. Run UI
                if (display == Display.Full)
                {
                    // Blocks until the UI thread ends, then falls through to the Quit below with
                    // whatever exit code was set meanwhile.
                    RunUiMode();
                }
                else
                {
                    // The return skips the Quit below so the engine keeps running; for None and
                    // Passive display OnApplyComplete calls Engine.Quit.
                    RunSilentMode();
                    Engine.Log(LogLevel.Standard, "Silent Mode: Run method completing. Waiting for callbacks.");
                    return;
                }
            }
            catch (Exception ex)
            {
                Engine?.Log(LogLevel.Error, $"Catastrophic error in Run() setup: {ex}");
                // Uses the exception's HResult when it is nonzero, otherwise a fixed fallback
                // code.
                _finalExitCode = (ex.HResult != 0) ? ex.HResult : unchecked((int)0x80070641);
            }
            // Reached after the UI session ends or after a setup failure, never on the silent
            // return.
            Engine?.Log(LogLevel.Standard, $"Exiting with determined Result Code: {_finalExitCode}");
            Engine?.Quit(_finalExitCode);
        }

        /// <summary>
        /// Creates the concrete services by hand. The three manifest-dependent ones are built only
        /// when OnCreate has set BaManifest. Exceptions are logged and rethrown so Run's catch
        /// turns them into an exit code.
        /// </summary>
        private void InitializeBaServices()
        {
            Engine.Log(LogLevel.Standard, "Initializing BA services...");
            try
            {
                // Loaded first because ComponentService takes the bundle info as a constructor
                // argument.
                BundleInfo = BundleInfoLoader.BundleInfoLoader.Load();
                var fileSystemService = new FileSystemService();
                var registryService = new RegistryService();
                var wmiService = new WmiService();
                this._zipService = new ZipService();
                var environmentService = new EnvironmentService();

                //Local Services
                var systemInfoService = new SystemInfoService(environmentService, registryService);
                _engineManager = new EngineManager(Engine);
                _logService = new LogService();
                this._hardwareChecker = new HardwareChecker(registryService, systemInfoService, fileSystemService, wmiService);

                // When BaManifest is null, _componentService, _systemInfoCreator and
                // _installationManager all stay null, and the callbacks skip them.
                if (BaManifest != null)
                {
                    // Initialize ComponentService
                    _componentService = new ComponentService(
                        BundleInfo,
                        Engine,
                        BaManifest);

                    // Initialize SystemInfoCreator
                    _systemInfoCreator = new SystemInfoCreator(this._hardwareChecker);

                    // Now initialize InstallationManager with all dependencies
                    _installationManager = new InstallationManager(
                        _engineManager,
                        _componentService,
                        Engine,
                        _systemInfoCreator);
                }

                Engine.Log(LogLevel.Standard, "BA services initialized successfully.");
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, $"CRITICAL ERROR during BA service initialization: {ex}");
                throw;
            }
        }

        /// <summary>
        /// Starts a dedicated STA thread that builds the UI service chain, the DI container and the
        /// App, then shows the main window. The BA thread waits on Join for the whole session.
        /// </summary>
        private void RunUiMode(Visibility visibility = Visibility.Visible)
        {
            Engine.Log(LogLevel.Standard, "UI Mode detected. Starting UI thread...");

            Thread uiThread = new Thread(() =>
            {
                try
                {
                    // Taking CurrentDispatcher on this thread ties the dispatcher to the UI thread
                    // rather than the BA thread.
                    _uiDispatcher = Dispatcher.CurrentDispatcher;

                    var bootstrapperApi = new BootstrapperApi(
                        this,
                        _componentService,
                        _hardwareChecker,
                        this.Engine,
                        this._installationManager,
                        this._zipService,
                        this._logService);

                    var dispatcherService = new WpfDispatcherService(_uiDispatcher);
                    // The UI service gets its own EngineManager over the same engine, separate
                    // from _engineManager used by InstallationManager.
                    SharedUiService = new Bootstrapper.UI.Services.BootstrapperService(bootstrapperApi, dispatcherService,
                        new EngineManager(engine), new BootstrapperApp.LocalizationManager.LocalizationManager(),
                        new BootstrapperApp.Services.DialogService.DialogService());
                    // The container is built from the shared service so views and view models
                    // resolve that same instance; the finally block disposes it.
                    this._serviceProvider = DependencyInjectionSetup.CreateServiceProvider(SharedUiService);
                    var application = new App();
                    App = application;
                    App.SetServiceProvider(this._serviceProvider);
                    // Global resources load before any window is created so that the window's
                    // resource lookups resolve.
                    App.InitializeComponent(); // Load global resources

                    // Does not return until App.Run ends, which keeps this thread alive for the
                    // session.
                    InitializeWindow(visibility);
                }
                catch (Exception ex)
                {
                    Engine.Log(LogLevel.Error, $"CRITICAL ERROR on UI thread: {ex}");
                    // A fixed failure code is stored, and Run quits with it after the join.
                    _finalExitCode = unchecked((int)0x80070641);
                }
                finally
                {
                    // Runs after the message loop ends or after a failure. It disposes the
                    // container and clears SharedUiService so later engine callbacks stop raising
                    // UI events.
                    Engine.Log(LogLevel.Standard, "UI Thread: WPF message loop ended.");
                    (_serviceProvider as IDisposable)?.Dispose();
                    SharedUiService = null;
                }
            });

            // WPF needs a single-threaded apartment, and the state has to be set before Start.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            Engine.Log(LogLevel.Standard, "BA Thread: Waiting for UI thread completion [uiThread.Join()]...");
            uiThread.Join();
            Engine.Log(LogLevel.Standard, "BA Thread: UI thread has joined.");
        }

        /// <summary>
        /// If any of the three services cannot be obtained, no window is created and App.Run is
        /// never called. The UI thread then ends at once and Run quits with the current exit code.
        /// </summary>
        private void InitializeWindow(Visibility visibility = Visibility.Visible)
        {
            var localizationService = this._serviceProvider?.GetRequiredService<ILocalizationService>();
            var dialogService = this._serviceProvider?.GetRequiredService<IDialogService>();

            if (SharedUiService != null && localizationService != null && dialogService != null)
            {
                // The sequence provider comes from the container like the other services and is
                // assigned before Initialize runs.
                var viewModel = new MainViewModel(SharedUiService, localizationService, dialogService)
                {
                    SequenceProvider = this._serviceProvider?.GetRequiredService<InstallerSequenceProvider>()
                };
                viewModel.Initialize();

                var mainWindow = new BootstrapperApp.View.MainWindow();
                mainWindow.Title = BaManifest?.Bundle.Name;
                mainWindow.DataContext = viewModel;
                mainWindow.Visibility = visibility;

                // The splash screen closes just before the main window starts showing.
                Engine.CloseSplashScreen();
                // App.Run blocks until the application shuts down.
                this.App?.Run(mainWindow);
            }
        }

        /// <summary>
        /// Translates the engine's request state into the component's action, e.g. Absent gives
        /// Uninstall. Any request state not listed gives the enum's default value.
        /// </summary>
        public static ComponentActionState MapRequestStateToAction(RequestState state)
        {
            switch (state)
            {
                case RequestState.Present:
                    return ComponentActionState.Install;
                case RequestState.Absent:
                    return ComponentActionState.Uninstall;
                case RequestState.Repair:
                    return ComponentActionState.Repair;
                case RequestState.None:
                    return ComponentActionState.None;
                default:
                    return default;
            }
        }

        /// <summary>
        /// Writes the component runtime states as one JSON string value under an HKLM
        /// installer-state key. OnError calls it when the user agrees to restart. A null or empty
        /// state list writes nothing, and failures are only logged.
        /// </summary>
        public void SaveStateForReboot()
        {
            try
            {
                Engine.Log(LogLevel.Standard, "Saving component state to registry for reboot resume...");
                var stateToSave = _componentService?.GetAllRuntimeStatesForPersistence();
                if (stateToSave != null && stateToSave.Any())
                {
                    string json = JsonSerializer.Serialize(stateToSave);
                    // CreateSubKey opens the key if it exists, so a second save overwrites
                    // ResumeData.
                    using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\RalroMex\\Software\\InstallerState"))
                    {
                        key?.SetValue("ResumeData", json);
                    }
                    Engine.Log(LogLevel.Standard, "State saved successfully to HKLM.");
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, "Failed to save resume state to registry: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the JSON that SaveStateForReboot wrote and hands the list to the component
        /// service. The finally block deletes the key whether loading worked or not, so saved state
        /// is used at most once.
        /// </summary>
        private void LoadStateAfterReboot()
        {
            Engine.Log(LogLevel.Standard, "Resuming after reboot. Attempting to load state from registry...");
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\RalroMex\\Software\\InstallerState"))
                {
                    if (key != null)
                    {
                        string json = key.GetValue("ResumeData") as string;
                        if (!string.IsNullOrEmpty(json))
                        {
                            // The text must be a JSON array of ComponentRuntimeState, the same
                            // shape SaveStateForReboot serialized.
                            var restoredStates = JsonSerializer.Deserialize<List<ComponentRuntimeState>>(json);
                            if (restoredStates != null)
                            {
                                _componentService?.RestoreStates(restoredStates);
                                Engine.Log(LogLevel.Standard, $"Successfully restored state for {restoredStates.Count} components.");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, "Failed to load resume state from registry: " + ex.Message);
            }
            finally
            {
                try
                {
                    // Passing false makes a missing key not an error, so cleanup after a resume
                    // with nothing saved does not throw.
                    Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\RalroMex\\Software\\InstallerState", false);
                    Engine.Log(LogLevel.Standard, "Resume registry key cleaned up.");
                }
                catch (Exception ex)
                {
                    Engine.Log(LogLevel.Error, "Failed to clean up resume registry key: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Every exit-code write goes through here; later calls overwrite earlier ones.
        /// </summary>
        public virtual void SetFinalExitCode(int code)
        {
            _finalExitCode = code;
        }

        public int ExitCode => _finalExitCode;

        /// <summary>
        /// Relays the installation manager's flow state to the UI; with no UI service the event is
        /// dropped.
        /// </summary>
        private void InstallationManager_StateChanged(object sender, Bootstrapper.Shared.Enums.InstallFlowState newState)
        {
            this.Engine.Log(LogLevel.Verbose, $"Detected state change in BA: {newState}. Notifying UI Service.");
            SharedUiService?.RaiseInstallFlowStateChanged(newState);
        }

        /// <summary>
        /// One-way: once set, progress and execute callbacks keep cancelling.
        /// </summary>
        public void SetCancellation()
        {
            this._shouldCancel = true;
        }

        /// <summary>
        /// Reads /InstallFolder=, /noreboot and ISFeatureInstall= from the raw command line. All
        /// exceptions are caught and logged. Other exceptions only stop the parsing, while the
        /// invalid-silent-command-line exception is rethrown so that Run() ends the run.
        /// </summary>
        private void ParseCommandLine()
        {
            // Marks the one failure that must escape the catch below; all other parse errors are
            // logged and swallowed.
            bool invalidSilentCommandLine = false;
            try
            {
                Engine.Log(LogLevel.Verbose, "Parsing command line...");
                // Stays empty unless an ISFeatureInstall= argument appears, which is what the
                // silent validation below checks.
                string[] components = Array.Empty<string>();

                var commandLine = BootstrapperCommand.ParseCommandLineToArgs(Command?.CommandLine);
                var appType = Engine.GetVariableString("ApplicationType");

                for (int i = 0; i < commandLine.Length; i++)
                {
                    // The prefix match ignores case. The slice at 15 skips the prefix's 15
                    // characters, so /InstallFolder="C:\Apps" yields C:\Apps after the quotes are
                    // trimmed.
                    if (commandLine[i].StartsWith("/InstallFolder=", StringComparison.OrdinalIgnoreCase))
                    {
                        string installFolderPath = commandLine[i][15..].Trim('"');
                        Engine.SetVariableString("WixBundleInstallFolder", installFolderPath, false);
                        Engine.Log(LogLevel.Verbose, "InstallFolder set from command line to: " + installFolderPath);
                    }

                    // Check for /noreboot
                    if (ContainsNoRebootFlag(new[] { commandLine[i] }))
                    {
                        this._noReboot = true;
                        Engine.Log(LogLevel.Standard, "NoReboot flag detected. Reboots will be suppressed.");
                    }

                    // This prefix has no leading slash. The slice at 17 skips "ISFeatureInstall=",
                    // so ISFeatureInstall="A, B" gives "A, B", which splits into "A" and " B".
                    if (commandLine[i].StartsWith("ISFeatureInstall=", StringComparison.OrdinalIgnoreCase))
                    {
                        string ISFeatureInstallValue = commandLine[i][17..].Trim('"');
                        // Each entry is trimmed before it is requested. If the argument repeats,
                        // earlier lists stay requested and the variable keeps only the last one.
                        components = ISFeatureInstallValue.Split(',');

                        if (components.Any())
                        {
                            Engine.Log(LogLevel.Verbose, "Components to install from command line: " + ISFeatureInstallValue);
                            foreach (var componentId in components)
                            {
                                _componentService?.SetPackageRequestedAction(componentId.Trim(), ComponentActionState.Install, false);
                            }

                            // The check uses the raw split entries. When any of the three feature
                            // IDs is present, the extra package ID in the call below is requested
                            // as well.
                            if (components.Contains("RM_ServerFeature") || components.Contains("RM_Job_Processor") || components.Contains("RM_Device_Programmer"))
                            {
                                _componentService?.SetPackageRequestedAction("RM_Upgrade_Service", ComponentActionState.Install, false);
                                Engine.Log(LogLevel.Verbose, "Forcing install of RmUpgradeService due to dependency from command line.");
                            }
                        }
                    }
                }

                // Silent installation validation; an uninstall or a repair names no components.
                if (Command?.Display == Display.None && Command?.Action == LaunchAction.Install && components.Length == 0 && appType == "RadioManagementApplicationType")
                {
                    // Reached only for display None, the Install action, an empty component list
                    // and an ApplicationType equal to the literal with case sensitivity. The
                    // dialog is shown even though the display is silent.
                    MessageBox.Show("The setup command line is invalid. The setup cannot proceed.", BaManifest?.Bundle.Name, MessageBoxButton.OK, MessageBoxImage.Error);
                    string msg = "No components selected for installation.";
                    Console.WriteLine(msg);
                    invalidSilentCommandLine = true;
                    // Caught just below, logged, and rethrown because the flag is set, so Run's
                    // catch sets the exit code and quits.
                    throw new ArgumentException(msg);
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, "Error parsing command line: " + ex.Message);
                if (invalidSilentCommandLine)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Used after an unexpected interruption. Every non-null, non-prerequisite component whose
        /// detected state is Absent is requested for install again.
        /// </summary>
        private void ResetComponentSelectionsForRecovery()
        {
            Engine.Log(LogLevel.Standard, "Resetting default component selections for interrupted recovery...");

            // Reset all user-selectable components that are absent back to installation.
            var components = _componentService?.GetComponents().Where(component => component != null && !component.IsPrerequisite && component.DetectedState == PackageState.Absent);
            if (components == null)
            {
                return;
            }

            foreach (var component in components)
            {
                _componentService?.SetPackageRequestedAction(component.Id, ComponentActionState.Install, false);
            }
        }

        /// <summary>
        /// Compares ApplicationType ignoring case, unlike the exact comparison in
        /// ParseCommandLine's validation.
        /// </summary>
        private bool IsRmInstaller =>
            string.Equals(Engine.GetVariableString("ApplicationType"), "RadioManagementApplicationType", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// True when any argument equals /noreboot ignoring case; a longer argument that only
        /// starts with it does not count.
        /// </summary>
        internal static bool ContainsNoRebootFlag(string[] args) => args.Any(a => a.Equals("/noreboot", StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Checks whether the current Windows identity is in the Administrators role; any exception
        /// is logged and reported as false.
        /// </summary>
        private bool IsRunningAsAdministrator()
        {
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, "Error checking admin privileges: " + ex.Message);
                return false;
            }
        }
        #region Engine Callbacks

        /// <summary>
        /// Runs before Run, which depends on the Command and BaManifest set here.
        /// </summary>
        protected override void OnCreate(CreateEventArgs args)
        {
            base.OnCreate(args);
            Command = args.Command;
            BaManifest = new BootstrapperApplicationData();
        }

        protected override void OnProgress(ProgressEventArgs args)
        {
            args.Cancel = this._shouldCancel;
        }

        protected override void OnExecuteProgress(ExecuteProgressEventArgs args)
        {
            args.Cancel = this._shouldCancel;
        }

        /// <summary>
        /// Records each package's detected state, then tells the UI. The UI call is made only when
        /// the shared service is the concrete BootstrapperService type.
        /// </summary>
        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            _componentService?.UpdatePackageState(args.PackageId, args.State, args.Status);
            (SharedUiService as Bootstrapper.UI.Services.BootstrapperService)?.RaisePackageDetected(args.PackageId, args.State);
        }

        /// <summary>
        /// Packages the component service does not know are never planned. For known packages, the
        /// installation manager decides the state of an install, combining the detected state, the
        /// engine's default request, the user's choice and whether the package is a prerequisite.
        /// </summary>
        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            // Unknown packages are planned as None, so the engine leaves them alone.
            var component = _componentService?.GetComponent(args.PackageId);
            if (component == null)
            {
                args.State = RequestState.None;
                return;
            }

            // A silent uninstall or repair plans what the engine recommends for the command's
            // action; the rules below decide an install.
            var followsCommand = Command?.Display != Display.Full && Command?.Action is LaunchAction.Uninstall or LaunchAction.Repair;
            // Example: a silent uninstall whose engine request is Absent keeps Absent. A full-UI
            // uninstall still goes through DeterminePackagePlanState, and a missing manager yields
            // None.
            var planState = followsCommand ? args.State : _installationManager?.DeterminePackagePlanState(
                args.PackageId,
                component.DetectedState,
                args.State,
                component.RequestedAction,
                component.IsPrerequisite) ?? RequestState.None;

            // The chosen state goes back to the engine and is also stored as the component's
            // planned action, e.g. Present becomes Install.
            args.State = planState;
            var plannedAction = MapRequestStateToAction(planState);
            _componentService?.SetPackagePlannedAction(args.PackageId, plannedAction);
        }

        protected override void OnPlanBegin(PlanBeginEventArgs args)
        {
            _installationManager?.HandlePlanStart();
        }

        protected override void OnApplyBegin(ApplyBeginEventArgs args)
        {
            _installationManager?.HandleApplyBegin();
        }

        /// <summary>
        /// The UI always hears the plan result. Only for None or Passive display, and only on
        /// success when the manager asks for it, does this callback start Apply.
        /// </summary>
        protected override void OnPlanComplete(PlanCompleteEventArgs args)
        {
            var success = Hresult.Succeeded(args.Status);
            var uiUpdateNeeded = _installationManager?.HandlePlanResult(args.Status) ?? false;

            SharedUiService?.RaisePlanCompleted(success, string.Empty);

            if (success && uiUpdateNeeded && (Command?.Display == Display.None || Command?.Display == Display.Passive))
            {
                // With no UI window, a dummy window supplies the parent handle that Engine.Apply
                // takes.
                var workaround = new CrazyWiXWorkaround();
                IntPtr parentWindowHandle = workaround.CreateDummyWindow();
                Engine.Apply(parentWindowHandle);
            }
        }

        /// <summary>
        /// Works out the final exit code and, in silent or passive mode, quits the engine. This callback is
        /// the silent path's end point. The code is set several times, and the last assignment
        /// wins.
        /// </summary>
        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            // Always set the final status code
            SetFinalExitCode(args.Status);
            // Example: status 0 with RestartRequired gives exit code 3010 below. In silent mode
            // with the server feature installed and no /noreboot, the code stays 3010 and a
            // restart is also requested.
            _installationManager?.HandleApplyComplete(args.Status);
            var success = Hresult.Succeeded(args.Status);
            // Both restart-required and restart-initiated count as needing a reboot.
            var needsReboot = args.Restart == ApplyRestart.RestartRequired || args.Restart == ApplyRestart.RestartInitiated;
            // Failure text shows the status in hexadecimal; on success the message is null.
            var errorMessage = success ? null : $"Apply phase failed (HRESULT: 0x{args.Status:X})";

            if (success && needsReboot)
            {
                var reason = this._noReboot ?
                    "Apply phase succeeded and a restart is required, but /noreboot flag is set. Suppressing reboot." :
                    "Apply phase succeeded but a restart is required.";

                Engine.Log(LogLevel.Standard, $"{reason} Overriding exit code to 3010.");
                SetFinalExitCode(3010);
            }
            else
            {
                // No restart needed OR explicit failure: Use actual status directly
                this.SetFinalExitCode(args.Status);
            }

            // Raise the UI event
            SharedUiService?.RaiseApplyCompleted(
                Hresult.Succeeded(args.Status),
                needsReboot,
                errorMessage,
                args.Status);

            // Silent and passive modes have no UI to end the run, so the engine has to be quit here.
            if (Command?.Display == Display.None || Command?.Display == Display.Passive)
            {
                // A successful silent install whose ApplicationType matches ends in a reboot or a
                // suppressed reboot only when the server-feature component finished with Success.
                if (success && this.IsRmInstaller)
                {
                    var rmServerFeature = _componentService?.GetComponent("RM_ServerFeature");
                    if (rmServerFeature?.ExecutionStatus == ComponentExecutionStatus.Success)
                    {
                        if (_noReboot)
                        {
                            HandleRebootSuppression("Silent Mode: RMServerFeature was installed and a reboot is required");
                        }
                        else
                        {
                            Engine.Log(LogLevel.Standard, "Silent Mode: RMServerFeature was installed. Forcing a reboot.");
                            // Tells the engine to restart after the apply completes; the exit code
                            // keeps its current value.
                            args.Action = BOOTSTRAPPER_APPLYCOMPLETE_ACTION.Restart;
                        }
                    }
                    else if (this.ExitCode != 3010)
                    {
                        // Otherwise a success without 3010 is reported as S_OK.
                        SetFinalExitCode(Hresult.S_OK);
                    }
                }
                else if (this.ExitCode != 3010)
                {
                    // For all other failures/non-RM, use the actual status
                    SetFinalExitCode(args.Status);
                }
                Engine.Log(LogLevel.Standard, $"Silent Mode: Quitting Engine from OnApplyComplete with status: {ExitCode}");
                // Silent and passive runs end here, since Run returned without quitting.
                Engine.Quit(ExitCode);
            }
        }

        protected override void OnDetectBegin(DetectBeginEventArgs args)
        {
            _installationManager?.HandleDetectionStart();
        }

        /// <summary>
        /// After the manager processes the detect result, interrupted-recovery selections are reset
        /// before system information is logged.
        /// </summary>
        protected override void OnDetectComplete(DetectCompleteEventArgs args)
        {
            Engine.Log(LogLevel.Standard, $"---> {MethodBase.GetCurrentMethod()?.Name} started. Status: {args.Status}");
            _installationManager?.HandleDetectionComplete(args.Status);

            if (_isInterruptedRecovery)
            {
                ResetComponentSelectionsForRecovery();
            }

            _installationManager?.LogSystemInformation();
            Engine.Log(LogLevel.Standard, $"<--- {MethodBase.GetCurrentMethod()?.Name} finished.");
        }

        protected override void OnExecutePackageBegin(ExecutePackageBeginEventArgs args)
        {
            // Copies any pending cancel request; packages with ShouldExecute false are neither
            // marked in progress nor reported to the UI.
            args.Cancel = this._shouldCancel;

            if (args.ShouldExecute)
            {
                _componentService?.UpdatePackageExecutionStatus(args.PackageId, ComponentExecutionStatus.InProgress);
                SharedUiService?.RaisePackageExecutionStart(new PackageExecutionStartEventArgs(args.PackageId));
            }
        }

        protected override void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args)
        {
            // The success or failure status comes from the package's HRESULT and is recorded
            // before the apply result.
            var status = Hresult.Succeeded(args.Status) ? ComponentExecutionStatus.Success : ComponentExecutionStatus.Failure;
            _componentService?.UpdatePackageExecutionStatus(args.PackageId, status);
            // Let ComponentService update its internal state FIRST
            _componentService?.UpdatePackageApplyResult(args.PackageId, args.Status);
            SharedUiService?.RaisePackageExecuteComplete(new PackageExecuteCompleteEventArgs(args.PackageId, args.Status));

            // A package's restart request is only logged here; the restart decision is made in
            // OnApplyComplete.
            if (args.Restart != ApplyRestart.None)
            {
                Engine.Log(LogLevel.Standard, $"Package '{args.PackageId}' has requested a restart ({args.Restart}). The engine will handle it when appropriate.");
            }
        }
        /// <summary>
        /// Every related bundle is planned as None, so the engine takes no action on it.
        /// </summary>
        protected override void OnPlanRelatedBundleType(PlanRelatedBundleTypeEventArgs args)
        {
            args.Type = RelatedBundlePlanType.None;
        }

        /// <summary>
        /// Branches are checked in order: elevation denial, the newer-version message, code 3017,
        /// then service codes 1920 to 1923. Anything else, including a service error past its retry
        /// limit, aborts with the error code as exit code.
        /// </summary>
        protected override void OnError(ErrorEventArgs args)
        {
            Engine.Log(LogLevel.Error, $"---> OnError occurred. ErrorType: {args.ErrorType}, ErrorCode: 0x{args.ErrorCode:X8} ({args.ErrorCode}), Message: {args.ErrorMessage}");

            // Cancelling ends the elevation prompt loop instead of retrying, and the denial code
            // becomes the exit code.
            if (args.ErrorType == ErrorType.Elevate)
            {
                Engine.Log(LogLevel.Error, "User denied UAC elevation. Aborting Apply.");
                SetFinalExitCode(args.ErrorCode);
                _installationManager?.HandleError(args.ErrorCode, "Administrator privileges denied.");
                SharedUiService?.RaiseErrorOccurred(args.ErrorCode, "Installation requires administrator privileges.");
                args.Result = Result.Cancel; // STOP THE UAC LOOP
                return;
            }

            // This case is found by the message text together with an S_OK code, not by an error
            // code.
            if (args.ErrorCode == Hresult.S_OK && args.ErrorMessage.Contains("A newer version of this application is already installed"))
            {
                if (IsNewerVersionBlockHandled == true)
                {
                    Engine.Log(LogLevel.Verbose, "Ignoring redundant 'newer version' notification.");
                    args.Result = Result.Ok;
                    return;
                }

                Engine.Log(LogLevel.Error, "OnError: Handling newer version detected block.");
                IsNewerVersionBlockHandled = true;
                // Passes a string key, the bundle name or a fixed fallback name, and the code 1638
                // to the UI, which shows the message and exits.
                SharedUiService?.ShowMessageAndExit("IDS_NEWER_VERSION_INSTALLED", BaManifest?.Bundle?.Name ?? "RalroMex Installer", 1638);
                args.Result = Result.Cancel;
                return;
            }

            // Handled as a reboot-required error: /noreboot ignores it with exit code 3010, full
            // UI asks the user, and other displays answer Retry.
            if (args.ErrorCode == 3017)
            {
                if (_noReboot)
                {
                    HandleRebootSuppression("OnError: Reboot required");
                    args.Result = Result.Ignore;
                    return;
                }

                if (Command?.Display == Display.Full)
                {
                    var promptArgs = new RestartPromptEventArgs(args.ErrorMessage + "\n\nDo you want to restart your computer to continue with the installation?");
                    SharedUiService?.RaiseRestartRequested(promptArgs);

                    // Block this BA thread until the UI thread invokes the EventWaitHandle
                    promptArgs.SignalEvent.WaitOne();

                    // Retry means the user chose to restart, so component state is saved for
                    // LoadStateAfterReboot to restore on resume.
                    if (promptArgs.Result == Result.Retry)
                    {
                        SaveStateForReboot();
                    }

                    args.Result = promptArgs.Result;
                }
                else
                {
                    // In silent mode, automatically agree to the restart.
                    Engine.Log(LogLevel.Verbose, "OnError: Automatically agreeing to restart in non-interactive mode.");
                    args.Result = Result.Retry;
                }
                return;
            }

            // Each of the first three occurrences kills the processes named in ServicesToKill,
            // waits 20 seconds and answers Retry; the fourth falls through to Abort.
            if (args.ErrorCode == 1920 || args.ErrorCode == 1921 || args.ErrorCode == 1922 || args.ErrorCode == 1923)
            {
                if (_serviceStartRetryCount < 3)
                {
                    _serviceStartRetryCount++;
                    Engine.Log(LogLevel.Standard, $"[AUTO-FIX] Service error detected (Code: {args.ErrorCode}). Attempt {_serviceStartRetryCount}/{3}.");

                    // Check variables defined in bundle.wxs
                    if (Engine.ContainsVariable("ServicesToKill"))
                    {
                        string servicesToKill = Engine.GetVariableString("ServicesToKill");
                        if (!string.IsNullOrEmpty(servicesToKill))
                        {
                            Engine.Log(LogLevel.Standard, "[AUTO-FIX] Applying FORCE KILL fixes based on 'ServicesToKill' variable...");
                            // Names are separated by semicolons with empty entries dropped, e.g.
                            // "a;;b;" gives a and b; each is matched as a process name by
                            // GetProcessesByName.
                            var procNames = servicesToKill.Split(';', StringSplitOptions.RemoveEmptyEntries);
                            foreach (var proc in procNames)
                            {
                                try
                                {
                                    var procs = System.Diagnostics.Process.GetProcessesByName(proc);
                                    foreach (var p in procs)
                                    {
                                        Engine.Log(LogLevel.Verbose, $"[AUTO-FIX] Killing process: {proc} (ID: {p.Id})");
                                        p.Kill();
                                        // Waits up to 10 seconds per process; a failure for one
                                        // name is logged and the loop moves on.
                                        p.WaitForExit(10000); // Wait 10s for process to actually die
                                    }
                                }
                                catch (Exception killEx)
                                {
                                    Engine.Log(LogLevel.Verbose, $"[AUTO-FIX] Kill exception for {proc}: {killEx.Message}");
                                }
                            }
                        }
                    }
                    else
                    {
                        Engine.Log(LogLevel.Verbose, "[AUTO-FIX] Variable 'ServicesToKill' not found. Skipping process kill logic.");
                    }

                    // Wait a bit for System/SCM to update "Marked for Delete" status
                    Engine.Log(LogLevel.Standard, "[AUTO-FIX] Waiting 20 seconds for System/SCM update...");
                    // This sleep blocks the callback thread for the full 20 seconds before the
                    // engine gets its answer.
                    Thread.Sleep(20000);

                    args.Result = Result.Retry;
                    Engine.Log(LogLevel.Standard, $"OnError: Returning '{args.Result}' to retry service operation.");
                    return;
                }
                else
                {
                    Engine.Log(LogLevel.Error, "[AUTO-FIX] Service retry limit exceeded. Falling through to standard error handling (Abort).");
                }
            }

            // Generic failure path: the error code becomes the exit code, the manager and UI are
            // told, and the engine is told to abort.
            SetFinalExitCode(args.ErrorCode);
            _installationManager?.HandleError(args.ErrorCode, args.ErrorMessage);
            SharedUiService?.RaiseErrorOccurred(args.ErrorCode, args.ErrorMessage);

            args.Result = Result.Abort;
            Engine.Log(LogLevel.Standard, $"OnError: Setting final result for engine to '{args.Result}'.");
        }
        #endregion

        /// <summary>
        /// Logs the reason and sets exit code 3010; it does not change any engine action or result.
        /// </summary>
        private void HandleRebootSuppression(string contextMessage)
        {
            Engine.Log(LogLevel.Standard, $"{contextMessage}, but /noreboot flag is set. Suppressing reboot. Exit code set to 3010.");
            SetFinalExitCode(3010);
        }
    }
}
