/*
 * Acts as the WPF-facing model of a WiX bootstrapper application. It wraps the engine, command
 * line and bundle manifest, and builds the component and feature lists the UI binds to. The
 * constructor loads bundle data, fills the component list and subscribes to engine events. Those
 * handlers then drive the run in order: detection records package and related-bundle states, and
 * DetectComplete parses the command line and plans automatically when no full UI is shown.
 * Planning events collect ComponentsToInstall and disk space, and PlanComplete starts Apply.
 * Execute, progress and cache events update per-component states and pass the cancel flag back to
 * the engine, and ApplyComplete settles the final state and closes or shuts down according to the
 * display mode.
 */
using BootstrapperApp.Helpers;
using BootstrapperApp.Installer;
using BootstrapperApp.Installer.EngineManager;
using BootstrapperApp.BundleInfoLoader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BootstrapperApp.Installer.ResultHandler;
using WixToolset.BootstrapperApplicationApi;
using System.Diagnostics;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Window = System.Windows.Window;

namespace BootstrapperApp.Model
{
    /// <summary>
    /// Most public state lives in a BootstrapperModel instance, and the wrappers here raise
    /// property-change notifications. Several engine event handlers lock on this object so that the
    /// cancel flag and component updates are read and written one at a time.
    /// </summary>
    public class WiXBootstrapperModel : BaseModel
    {


        /// <summary>
        /// Defaults to true to match the checked AUTOUPDATE_FEATURE entry. This default is not
        /// written to the engine; the AutoUpdate setter is what sets IsAutoUpdateEnabled here.
        /// </summary>
        private bool _autoUpdate = true;
        /// <summary>
        /// Backing store for most of the notifying properties below; the wrappers read and write
        /// its fields directly.
        /// </summary>
        private BootstrapperModel _bootstrapperModel;
        private IEngineManager _engineManager;
        /// <summary>
        /// Replaced with a new planner on every PlanPackageBegin, so each package is planned
        /// against the current selections.
        /// </summary>
        private PackagePlanner _packagePlanner;
        private readonly IBootstrapperApplicationData _baManifest;

        private UpgradeDetectionState upgradeDetectState;
        private InstallationState installState;
        /// <summary>
        /// Defaults to false, matching the unchecked AUTOADD_FEATURE entry; as with AutoUpdate,
        /// only the setter writes the engine variable.
        /// </summary>
        private bool _autoAddFeature;

        /// <summary>
        ///     Returns the size in bytes based on the PackageInfo.InstallSize values that must be installed for the desired action
        /// </summary>
        public long RequiredDiskSpace
        {
            get { return _bootstrapperModel.RequiredDiskSpace; }
            set
            {
                // Notifies only on a real change. PlanPackageBegin adds to this value with +=, so
                // it accumulates over every package planned.
                if (_bootstrapperModel.RequiredDiskSpace != value)
                {
                    _bootstrapperModel.RequiredDiskSpace = value;
                    OnPropertyChanged("RequiredDiskSpace");
                }
            }
        }

        public string InstallerName => _baManifest.Bundle.Name;

        /// <summary>
        /// Uses a case-sensitive substring test on the bundle name: a name containing "CPS" gives
        /// CpsOrCpsLite, and any other name gives RmOrDvd. ParseCommandLine relies on this to
        /// reject embedded runs that have no feature list.
        /// </summary>
        public InstallerType InstallerType =>
            InstallerName.Contains("CPS") ? InstallerType.CpsOrCpsLite : InstallerType.RmOrDvd;

        public bool IsInstallationCanceled
        {
            get { return _bootstrapperModel.IsInstallationCanceled; }
            set
            {
                if (_bootstrapperModel.IsInstallationCanceled != value)
                {
                    _bootstrapperModel.IsInstallationCanceled = value;
                    OnPropertyChanged("IsInstallationCanceled");
                }
            }
        }

        public string Package
        {
            // Maps a null backing value to an empty string, so bindings never receive null.
            get { return string.IsNullOrEmpty(_bootstrapperModel.Package) ? string.Empty : _bootstrapperModel.Package; }
            set
            {
                if (_bootstrapperModel.Package != value)
                {
                    _bootstrapperModel.Package = value;
                    OnPropertyChanged("Package");
                }
            }
        }

        public bool AutoClose { get; set; }
        public Dispatcher Dispatcher { get; set; }
        public IEngine Engine { get; }

        /// <summary>
        ///     Handle to the main window.
        /// </summary>
        public IntPtr ViewWindowHandle { get; set; }

        /// <summary>
        ///     Main UI window.
        /// </summary>
        public Window ViewWindow { get; set; }

        public IBootstrapperCommand Command { get; }
        internal App App { get; private set; }

        public LaunchAction PlannedAction
        {
            // Unlike the other wrappers, the setter always raises a notification, even when the
            // value is unchanged.
            get { return _bootstrapperModel.PlannedAction; }
            set
            {
                _bootstrapperModel.PlannedAction = value;
                OnPropertyChanged("PlannedAction");
            }
        }

        public int Result { get; set; }
        public IDefaultBootstrapperApplication Bootstrapper { get; }

        public ObservableCollection<Component> Components { get; private set; }
        public ObservableCollection<Component> Features { get; private set; }

        public bool ShowSqlServerInSystemInfoAndFeatures => this.ShouldShowSqlSystemInfoAndFeatures();

        /// <summary>
        /// Returns true only when an RM_ServerFeature component exists and is checked; a missing
        /// component counts as not selected.
        /// </summary>
        private Boolean ShouldShowSqlSystemInfoAndFeatures()
        {
            var serverFeature = Components.FirstOrDefault(c => c.PackageId.Equals("RM_ServerFeature"));

            if (serverFeature != null)
            {
                if (serverFeature.Checked == false)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Recomputed on every read from the current Checked flags.
        /// </summary>
        public float RequiredSpace => CalculateRequiredSpaceInGb();
        public BundleInfo BundleInfo { get; private set; }

        public string InstallDirectory
        {
            get
            {
                // Falls back to a fixed default folder when the engine has no InstallFolder
                // variable. The setter writes the raw string, because the false argument means the
                // value is not treated as formatted.
                if (Engine.ContainsVariable("InstallFolder"))
                {
                    return Engine.GetVariableString("InstallFolder");
                }

                return @"C:\Program Files (x86)\Pritatro";
            }
            set
            {
                Engine.SetVariableString("InstallFolder", value, false);
            }
        }
        public UpgradeDetectionState UpgradeDetectState
        {
            get { return _bootstrapperModel.UpgradeDetectState; }
            set
            {
                if (_bootstrapperModel.UpgradeDetectState != value)
                {
                    _bootstrapperModel.UpgradeDetectState = value;
                    OnPropertyChanged("UpgradeDetectState");
                }
            }
        }


        /// <summary>
        /// Besides its own name, the setter also notifies CanGoFurther and FinalInstallationState,
        /// so bindings on those names re-evaluate whenever the install state changes.
        /// </summary>
        public InstallationState InstallState
        {
            get { return _bootstrapperModel.InstallState; }
            set
            {
                if (_bootstrapperModel.InstallState != value)
                {
                    _bootstrapperModel.InstallState = value;
                    OnPropertyChanged("InstallState");
                    OnPropertyChanged("CanGoFurther");
                    OnPropertyChanged("FinalInstallationState");
                }
            }
        }
        public string LayoutDirectory
        {
            get
            {
                // Returns null instead of an empty string when the engine has no layout directory
                // variable.
                if (Engine.ContainsVariable("WixBundleLayoutDirectory"))
                {
                    return Engine.GetVariableString("WixBundleLayoutDirectory");
                }

                return null;
            }
            set
            {
                Engine.SetVariableString("WixBundleLayoutDirectory", value, false);
            }
        }


        /// <summary>
        /// Records the action before planning, so ApplyComplete can later compare PlannedAction
        /// with UpdateReplace.
        /// </summary>
        public void Plan(LaunchAction launchAction)
        {
            PlannedAction = launchAction;
            _engineManager.Plan(launchAction);
        }

        /// <summary>
        /// Called from DetectComplete for layout runs. The layout directory variable must be set
        /// before Plan, so that the engine plan can pick it up.
        /// </summary>
        public void PlanLayout()
        {
            // With no layout directory on the command line, the current directory is used.
            if (string.IsNullOrEmpty(Command.LayoutDirectory))
            {
                LayoutDirectory = Directory.GetCurrentDirectory();
            }
            else
            {
                LayoutDirectory = Command.LayoutDirectory;
            }
            _engineManager.Plan(Command.Action);
        }


        public bool IsDowngrade
        {
            get { return _bootstrapperModel.IsDowngrade; }
            set
            {
                if (_bootstrapperModel.IsDowngrade != value)
                {
                    _bootstrapperModel.IsDowngrade = value;
                    OnPropertyChanged("IsDowngrade");
                }
            }
        }

        /// <summary>
        /// Snapshot of InstallState taken in PlanComplete just before switching to Applying.
        /// ExecuteError restores it on error code 1223 during apply, and ApplyComplete skips its
        /// result update when the state matches it.
        /// </summary>
        public InstallationState PreApplyState { get; set; }

        public bool AutoUpdate
        {
            get => _autoUpdate;

            set
            {
                _autoUpdate = value;
                OnPropertyChanged("AutoUpdate");
                // Stores the flag in the engine as the string "1" or "0", not as a numeric
                // variable.
                Engine.SetVariableString("IsAutoUpdateEnabled", _autoUpdate ? "1" : "0", false);

            }
        }
        public bool AutoAddFeature
        {
            get => _autoAddFeature;

            set
            {
                _autoAddFeature = value;
                OnPropertyChanged("AutoAddFeature");
                Engine.SetVariableString("IsAutoAddEnabled", _autoAddFeature ? "1" : "0", false);

            }
        }

        public string Version
        {
            get { return _bootstrapperModel.Version; }
            set
            {
                _bootstrapperModel.Version = value;
                OnPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Filled by PlannedPackage on the dispatcher thread in plan order. PlanComplete marks its
        /// first entry as Installing, and ApplyComplete marks entries still in state None as
        /// Failed.
        /// </summary>
        public ObservableCollection<Component> ComponentsToInstall { get; private set; } = new ObservableCollection<Component>();

        /// <summary>
        /// The order matters here: BundleInfo must be loaded before FillComponentsList iterates it,
        /// and Components must exist before any subscribed handler looks components up.
        /// </summary>
        public WiXBootstrapperModel(WiXBoostrapperApp bootstrapperApp)
        {
            // Start-up handle only; DetectComplete replaces it with the real main window handle
            // once that window exists.
            ViewWindowHandle = WindowHelper.GetHandleToWindow;
            _bootstrapperModel = new BootstrapperModel();
            _baManifest = bootstrapperApp.BaManifest;

            Command = bootstrapperApp.Command;
            Engine = bootstrapperApp.Engine;
            Bootstrapper = bootstrapperApp;
            BundleInfo = BundleInfoLoader.BundleInfoLoader.Load();
            Dispatcher = bootstrapperApp.Dispatcher;
            App = bootstrapperApp.App;
            _engineManager = new EngineManager(Engine);

            // This bundle's version, which DetectedRelatedBundle compares against each related
            // bundle's version.
            _bootstrapperModel.Version = Engine.GetVariableVersion("WixBundleVersion");
            // Points the engine log at a file with a new GUID name and no extension in the temp
            // folder, so each run writes its own log.
            string logFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Engine.SetVariableString("WixBundleLog", logFilePath, false);
            Components = new ObservableCollection<Component>();
            // Two fixed optional features that are not bundle packages. AutoUpdate starts checked
            // and AutoAdd unchecked; PackagePlanner receives this list together with Components.
            Features = new ObservableCollection<Component>{
                new Component
                {
                    PackageId = "AUTOUPDATE_FEATURE",
                    Name = "AutoUpdate",
                    Version = "",
                    Checked = true,
                    Description = "This enables the Auto-Update feature. Auto-Update feature provides the ability to deploy the newer version of Radio Management Client, Device Programmer, and Job Processor automatically over the network. User only needs upgrade Radio Management Server through installation package manually with Auto-Update feature enabled. This feature can be enabled or disabled through the RM Server Utility. \n\nWarning: When upgrading from GARLEVIK RM 2.4.11 or a older version, after installation, use the RM Server Utility to set the \"Certificate Options\" to SHA1 Certificates to enable auto-update of remote RMC, DP or JPs."
                },
                new Component
                {
                    PackageId = "AUTOADD_FEATURE",
                    Name = "Auto Add Radio",
                    Version = "",
                    Checked = false,
                    Description = "This selection will enable RM to automatically add new radios detected thru USB and WiFi to the RM database in configuration mode.\n\nThis will increase the efficiency of adding new radios to your RM system, eliminating the need to manually enter the radios' serial number."
                },
            };

            InitializeEvents();

            FillComponentsList();
        }

        /// <summary>
        /// Looks the id up in the manifest's package dictionary and returns the id itself when no
        /// package matches.
        /// </summary>
        public string GetPackageName(string packageId)
        {
            return _baManifest.Bundle.Packages.TryGetValue(packageId, out IPackageInfo package) ? package.DisplayName : packageId;
        }

        /// <summary>
        /// Puts a synthetic suite parent first, then adds one component per BundleInfo package.
        /// Children listed in rmSuiteComponents are flagged as suite members so the parent can
        /// relate to them.
        /// </summary>
        private void FillComponentsList()
        {
            // Define parent (RmSuite) dependent components

            var rmSuiteComponents = new List<string>(["RM_Device_Programmer", "RMC", "RM_Job_Processor", "RM_ServerFeature"]);


            var rmSuiteItem = new Component
            {
                PackageId = "RmSuite",
                Name = "GARLEVIK Radio Management suite",
                Version = string.Empty,
                Checked = false,
                IsSuiteItem = true,
                SuiteItemDependencies = rmSuiteComponents,
                Description = Application.Current?.TryFindResource("IDS_RmSuite_DESC")?.ToString() ?? ""
            };

            Components.Add(rmSuiteItem);

            //Load childs (e.g. an installation pkg inside the packages folder) and skip items that at some point where added to packages.xml that should not be visible in our installer and keep them for legacy installation packagers
            foreach (PackageInfo pkg in BundleInfo.Packages)
            {
                // Converts bytes to megabytes, for example 52428800 bytes gives 50.0 MB in the
                // description text.
                double requiredDiskSpaceInMb = (pkg.InstalledSize / 1024.0 / 1024.0);
                // RM_Upgrade_Service stays in Components but is hidden, so ParseCommandLine can
                // still select it behind a server-side feature.
                bool shouldBeVisibleCandidate = (!pkg.Id.Equals("RM_Upgrade_Service"));

                // Packages with no entry in the process map leave processName null, which is
                // stored as an empty string below.
                Consts.ApplicationsProcessName.TryGetValue(pkg.Id, out string processName);
                Components.Add(new Component
                {
                    PackageId = pkg.Id,
                    Name = pkg.DisplayName,
                    Version = pkg.Version,
                    Checked = false,
                    Description = pkg.Description + "\n" + $"Required Disk Space: {requiredDiskSpaceInMb:0.0} MB",
                    EstimatedInstallationTime = "1 minute",
                    IsPrerequisite = _baManifest.Bundle.Packages.FirstOrDefault(p => p.Value.Id == pkg.Id).Value.PrereqPackage,
                    IsSuiteComponentItem = rmSuiteComponents?.Contains(pkg.Id) ?? false,
                    ShouldBeVisibleInComponentsList = shouldBeVisibleCandidate,
                    ComponentSizeInMb = (pkg.InstalledSize / 1024.0 / 1024.0),
                    ProcessNameThatNeedsToBeStoppedBeforeInstallationBegin = processName ?? ""
                });
            }

            // The suite parent is dropped when no child is visible. For example, a bundle holding
            // only RM_Upgrade_Service shows no suite item.
            if (!Components.Any(c => c.ShouldBeVisibleInComponentsList))
            {
                Components.Remove(rmSuiteItem);
            }
        }

        /// <summary>
        /// Sums the installed sizes of checked components, found by matching the component Name to
        /// a package DisplayName. Unmatched items, such as the suite parent, add 0. For example,
        /// one checked 536870912-byte package gives 0.5 GB, and 2.5 GB if RM_ServerFeature is also
        /// checked, because of the fixed 2 GB added below.
        /// </summary>
        private float CalculateRequiredSpaceInGb()
        {
            float requiredSpaceInGb =
                Components.Where(c => c.Checked)
                          .Sum(component =>
                          {
                              PackageInfo pkgInfo = BundleInfo.Packages.FirstOrDefault(p => p.DisplayName == component.Name);
                              return ((pkgInfo?.InstalledSize ?? 0) / 1024f / 1024f / 1024f);
                          });
            var serverFeatureSelected =
              Components.FirstOrDefault(a => a.PackageId.Equals("RM_ServerFeature"));

            if (serverFeatureSelected != null && serverFeatureSelected.Checked == true)
            {
                requiredSpaceInGb += 2;
            }

            return requiredSpaceInGb;
        }

        /// <summary>
        /// Reads InstallFolder and ISFeatureInstall arguments. It applies the install folder and
        /// feature checks straight onto the engine variable and Components, and stops the run when
        /// an embedded run of the CPS installer type has no feature list.
        /// </summary>
        private void ParseCommandLine()
        {
            string[] keysToSelect = Array.Empty<string>();
            var args = BootstrapperCommand.ParseCommandLineToArgs(Command.CommandLine);
            for (int i = 0; i < args.Length; i++)
            {
                // Matches the key without regard to case. Path.Combine returns the value unchanged
                // when it is absolute, so InstallFolder=D:\Apps gives D:\Apps, while
                // InstallFolder=Apps gives the current directory plus Apps.
                if (args[i].StartsWith("InstallFolder=", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    // The split limit of 2 keeps any further '=' characters inside the path value.
                    var value = args[i].Split('=', 2);
                    InstallDirectory = Path.Combine(Environment.CurrentDirectory, value[1]);
                }

                // For any server dependency it will also select RM_Upgrade_Service
                if (args[i].StartsWith("ISFeatureInstall=") == true)
                {
                    // The key is matched case-sensitively and ids must match exactly. For example,
                    // ISFeatureInstall=RMC,RM_ServerFeature checks both of those and also
                    // RM_Upgrade_Service. A later ISFeatureInstall argument replaces keysToSelect,
                    // but checks made by an earlier one stay set.
                    keysToSelect = args[i].Replace("ISFeatureInstall=", "").Split(',');
                    foreach (var component in Components)
                    {
                        if (keysToSelect.Contains(component.PackageId))
                        {
                            component.Checked = true;
                        }

                        if (keysToSelect.Contains(component.PackageId) &&
                         (component.PackageId.Equals("RM_ServerFeature") ||
                         component.PackageId.Equals("RM_Job_Processor") ||
                          component.PackageId.Equals("RM_Device_Programmer")))
                        {
                            var upgradeServiceToSelect = Components.FirstOrDefault(a => a.PackageId.Equals("RM_Upgrade_Service"));
                            if (upgradeServiceToSelect != null)
                            {
                                upgradeServiceToSelect.Checked = true;
                            }
                        }
                    }
                }
            }

            // The exception is raised inside DetectComplete, whose catch block logs it, shuts down
            // the dispatcher and quits the engine with exit code 1.
            if (Command.Display == Display.Embedded && keysToSelect.Length == 0 && InstallerType == InstallerType.CpsOrCpsLite)
            {
                MessageBox.Show("The setup command line is invalid. The setup cannot proceed.", InstallerName, MessageBoxButton.OK, MessageBoxImage.Error
                );
                string message = "No components selected for installation.";
                Console.WriteLine(message);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Returns an empty string for ids missing from the time table. The values 0 and 1 use the
        /// singular resource text, and anything else uses the plural. For example, 5 gives "5 "
        /// followed by the IDS_MINUTES text; when the resource is missing, only the number and a
        /// trailing space remain.
        /// </summary>
        private string GetInstallationTimeForFeature(string componentId)
        {
            Engine.Log(LogLevel.Verbose, $"[{nameof(GetInstallationTimeForFeature)}] for {componentId}...");

            if (false == Consts.EstimatedInstallationFeaturesTimeInMinutes.ContainsKey(componentId))
            {
                return "";
            }

            Consts.EstimatedInstallationFeaturesTimeInMinutes.TryGetValue(componentId, out int installationTimeinMin);
            Engine.Log(LogLevel.Verbose, $"[{nameof(GetInstallationTimeForFeature)}] for {componentId} value {installationTimeinMin}...");

            if (installationTimeinMin == 1 || installationTimeinMin == 0)
            {
                var singular = Application.Current?.TryFindResource("IDS_MINUTE")?.ToString() ?? "";
                return $"{installationTimeinMin} {singular}";
            }

            var plural = Application.Current?.TryFindResource("IDS_MINUTES")?.ToString() ?? "";
            return $"{installationTimeinMin} {plural}";
        }

        /// <summary>
        /// While Applying, this only shows a notice and leaves the window open. In any other state
        /// it hides the window and shuts down the dispatcher. After Applied or Failed with the
        /// server feature checked, it first offers a restart, which shutdown /r /t 5 starts with a
        /// five-second delay.
        /// </summary>
        public void CloseInstaller()
        {
            if (InstallState != InstallationState.Applying)
            {
                if (InstallState == InstallationState.Applied || InstallState == InstallationState.Failed)
                {
                    Component? rmServerInModel = Components.FirstOrDefault(c => c.PackageId == "RM_ServerFeature");

                    if (rmServerInModel != null && rmServerInModel.Checked == true)
                    {
                        MessageBoxResult result = MessageBox.Show("A computer restart is required. Do you want to restart your computer now?", "Restart Required", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Yes)
                        {
                            Process.Start("shutdown", "/r /t 5");
                        }
                    }
                }
                ViewWindow.Hide();
                Dispatcher.InvokeShutdown();
            }

            if (InstallState == InstallationState.Applying)
            {
                MessageBox.Show("Installation is in progress. Please wait for the installation to complete before closing the window.", "PRITATRO", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Writes INSTALLATIONDIRECTORY and then one variable per product subfolder under the
        /// chosen root. For example, a root of D:\X sets DEVICEPROGRAMMERDIR to D:\X\RM Device
        /// Programmer. The keys must stay distinct, because Dictionary.Add throws on a duplicate.
        /// </summary>
        public void UpdateComponentsInstallationDirectories(string selectedPath)
        {
            var directories = new Dictionary<string, string>();
            Engine.SetVariableString("INSTALLATIONDIRECTORY", selectedPath, false);
            directories.Add("DEVICEPROGRAMMERDIR", "RM Device Programmer");
            directories.Add("JOBPROCESSORDIR", "RM Job Processor");
            directories.Add("RMUPDATERSERVICEDIR", "RM Updater Service");
            directories.Add("RMCDIR", "GARLEVIK RM Configuration Client");
            directories.Add("RCDIR", "RadioCentral Commercial Client");
            directories.Add("CPSDIR", "GARLEVIK CPS 2.0");
            directories.Add("TUNERDIR", "GARLEVIK Tuner");
            directories.Add("AIRTRACERDIR", "GARLEVIK AirTracer");
            directories.Add("RDACDIR", "GARLEVIK RDAC");
            foreach (var directory in directories)
            {
                Engine.SetVariableString(directory.Key, Path.Combine(selectedPath, directory.Value), false);
            }
        }

        /// <summary>
        /// Shares the lock on this with the other progress and error handlers, so the cancel flag
        /// is applied to the event args one handler at a time.
        /// </summary>
        private void SetCancelPropertyForCacheProgressEvent(CacheProgressBaseEventArgs cacheProgressBaseEventArgs, bool cancel)
        {
            lock (this)
            {
                cacheProgressBaseEventArgs.Cancel = cancel;
            }
        }

        private void InitializeEvents()
        {
            Bootstrapper.DetectPackageComplete += BootstrapperOnDetectPackageComplete;
            Bootstrapper.PlanPackageBegin += PlanPackageBegin;
            Bootstrapper.DetectBegin += DetectBegin;
            Bootstrapper.DetectRelatedBundle += DetectedRelatedBundle;
            Bootstrapper.DetectComplete += DetectComplete;
            Bootstrapper.PlanComplete += PlanComplete;
            Bootstrapper.PlanRelatedBundleType += BootstrapperOnPlanRelatedBundleType;
            Bootstrapper.Error += ExecuteError;
            Bootstrapper.ApplyComplete += ApplyComplete;
            Bootstrapper.ExecutePackageBegin += ExecutePackageBegin;
            Bootstrapper.ExecutePackageComplete += ExecutePackageComplete;
            Bootstrapper.ExecuteProgress += ApplyExecuteProgress;
            Bootstrapper.PlannedPackage += PlannedPackage;
            Bootstrapper.Progress += ApplyProgress;
            Bootstrapper.CacheAcquireProgress += CacheAcquireProgress;
            Bootstrapper.CacheContainerOrPayloadVerifyProgress += CacheContainerOrPayloadVerifyProgress;
            Bootstrapper.CachePayloadExtractProgress += CachePayloadExtractProgress;
            Bootstrapper.CacheVerifyProgress += CacheVerifyProgress;
        }

        /// <summary>
        /// Sets the plan type to None for every related bundle, so this plan takes no upgrade or
        /// removal action on them.
        /// </summary>
        private void BootstrapperOnPlanRelatedBundleType(object sender, PlanRelatedBundleTypeEventArgs e)
        {
            e.Type = RelatedBundlePlanType.None;
        }

        /// <summary>
        /// Present and Obsolete both count as already installed. Detected packages that have no
        /// matching component are ignored.
        /// </summary>
        private void BootstrapperOnDetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            Component? component = Components.FirstOrDefault(c => c.PackageId == e.PackageId);

            if (component != null)
            {
                component.DetectedState = e.State;
                component.IsAlreadyInstalled = e.State == PackageState.Present || e.State == PackageState.Obsolete;
            }
        }

        /// <summary>
        /// The planner is rebuilt for each package so that it sees the current Checked states. Its
        /// return value is added to RequiredDiskSpace, and packages with no component contribute
        /// nothing.
        /// </summary>
        private void PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            _packagePlanner = new PackagePlanner(Components, Features, BundleInfo);
            Component? component = Components.FirstOrDefault(c => c.PackageId == e.PackageId);
            if (component == null)
            {
                return;
            }

            RequiredDiskSpace += _packagePlanner.Plan(component, e);
        }
        private void DetectBegin(object sender, DetectBeginEventArgs e)
        {
            // Clears any earlier planned action at the start of each detection pass.
            PlannedAction = LaunchAction.Unknown;
        }

        /// <summary>
        /// Only Upgrade relations are considered. If this bundle's version is higher, the state
        /// becomes Older, but only while it is still None, so an earlier Newer result is never
        /// overwritten. An equal or higher installed version gives Newer: for example, ours 2.5
        /// against an installed 2.5 compares as 0 and yields Newer.
        /// </summary>
        private void DetectedRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            if (e.RelationType == RelationType.Upgrade)
            {
                if (Engine.CompareVersions(Version, e.Version) > 0)
                {
                    if (UpgradeDetectState == UpgradeDetectionState.None)
                    {
                        UpgradeDetectState = UpgradeDetectionState.Older;
                    }
                }
                else
                {
                    UpgradeDetectState = UpgradeDetectionState.Newer;
                }
            }
        }

        /// <summary>
        /// Runs after detection to finish setup. It captures the main window, applies the command
        /// line and sets Waiting, then either plans automatically or leaves planning to the UI. Any
        /// exception here ends the run with engine exit code 1.
        /// </summary>
        private void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            _engineManager.LogToEngine(LogLevel.Standard, "OnDetectComplete has started.");
            try
            {
                // BeginInvoke only queues the window capture on the UI thread, so the steps below
                // do not wait for it to run.
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    Window w = App?.MainWindow;
                    _engineManager.LogToEngine(LogLevel.Verbose, "Got window owner.");
                    // EnsureHandle creates the native handle even if the window has not been shown
                    // yet; this handle is later passed to Apply.
                    ViewWindowHandle = new System.Windows.Interop.WindowInteropHelper(w).EnsureHandle();
                    ViewWindow = w;

                });

                ParseCommandLine();
                InstallState = InstallationState.Waiting;
                _engineManager.LogToEngine(LogLevel.Verbose, "InstallState changed to waiting");
                // An uninstall is planned at once unless it was resumed from Add/Remove Programs;
                // that case falls through to the normal detection-status path.
                if (Command.Action == LaunchAction.Uninstall && Command.Resume != ResumeType.Arp)
                {
                    _engineManager.LogToEngine(LogLevel.Verbose, "Invoking automatic plan for uninstall.");
                    _engineManager.Plan(LaunchAction.Uninstall);
                }
                else
                {
                    if (Hresult.Succeeded(e.Status))
                    {
                        if (UpgradeDetectState == UpgradeDetectionState.Newer)
                        {
                            // Only marks the downgrade and logs it; planning below still goes
                            // ahead.
                            IsDowngrade = true;
                            _engineManager.LogToEngine(LogLevel.Standard, "There is already a newer version of Bundle installed on this machine.");
                        }


                        if (Command.Action == LaunchAction.Layout)
                        {
                            PlanLayout();
                        }
                        else
                        {
                            // Without a full UI nobody can press Install, so the command-line
                            // action is planned here. With a full UI, planning waits for a call to
                            // Plan.
                            if (Command.Display != Display.Full)
                            {
                                _engineManager.LogToEngine(LogLevel.Verbose, "Invoking automatic plan for non-interactive mode.");
                                _engineManager.Plan(Command.Action);
                            }
                        }
                    }
                    else
                    {
                        InstallState = InstallationState.Failed;
                    }
                }
                _engineManager.LogToEngine(LogLevel.Standard, "Before Invoke.");
                // Makes WPF re-query CanExecute on commands, so buttons reflect the new Waiting or
                // Failed state.
                Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Standard, ex.Message);
                Console.WriteLine(ex);
                Dispatcher.InvokeShutdown();
                Engine.Quit(1);
            }
        }

        /// <summary>
        /// Marks the first queued component as Installing. On success it snapshots the current
        /// state into PreApplyState before switching to Applying and starting Apply with the
        /// captured window handle. Exceptions are logged and rethrown to the engine callback.
        /// </summary>
        private void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            Console.WriteLine("[PLANCOMPLETE] Starting...");
            try
            {
                Component? package = ComponentsToInstall.FirstOrDefault();
                if (package != null)
                {
                    package.ComponentState = ComponentState.Installing;
                }

                Console.WriteLine("[PLANCOMPLETE] component...");

                if (Hresult.Succeeded(e.Status))
                {
                    Console.WriteLine("[PLANCOMPLETE] success...");
                    PreApplyState = InstallState;
                    InstallState = InstallationState.Applying;
                    _engineManager.Apply(ViewWindowHandle);
                }
                else
                {
                    Console.WriteLine("[PLANCOMPLETE] failed...");
                    InstallState = InstallationState.Failed;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("[PLANCOMPLETE] Exception...");
                Engine.Log(LogLevel.Error, ex.Message);
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Errors are ignored once the user has cancelled. Error code 1223 during apply restores
        /// the pre-apply state, which makes ApplyComplete skip its result update. Only a full UI
        /// marks the install as Failed, and the message box appears only when the engine text
        /// matches the newer-version message exactly.
        /// </summary>
        private void ExecuteError(object sender, ErrorEventArgs e)
        {
            lock (this)
            {
                if (IsInstallationCanceled)
                {
                    return;
                }


                if (InstallationState.Applying == InstallState && 1223 == e.ErrorCode)
                {
                    InstallState = PreApplyState;
                    return;
                }


                if (Display.Full == Command.Display)
                {
                    if (e.ErrorMessage.Equals("A newer version of this application is already installed on this computer. If you wish to install this version, please uninstall the newer version first. Click OK to exit the wizard."))
                    {
                        Dispatcher.Invoke(() =>
                        {
                            MessageBox.Show("A newer version of this application is already installed on this computer. If you wish to install this version, please uninstall the newer version first. Click OK to exit the wizard.", InstallerName, MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                    }
                    InstallState = InstallationState.Failed;
                }
            }
        }


        /// <summary>
        /// Stores the engine status in Result. When the state still equals PreApplyState, as after
        /// a 1223 error, the outcome is not applied. On failure, components never reached, still in
        /// state None, are marked Failed.
        /// </summary>
        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            Result = e.Status;
            if (InstallState != PreApplyState)
            {
                InstallState = Hresult.Succeeded(e.Status) ? InstallationState.Applied : InstallationState.Failed;
                if (InstallState == InstallationState.Failed)
                {
                    foreach (Component package in ComponentsToInstall)
                    {
                        if (package.ComponentState == ComponentState.None)
                        {
                            package.ComponentState = ComponentState.Failed;
                        }
                    }
                }
            }

            // Passive mode closes the window. Other non-full modes restart the machine if
            // RM_ServerFeature was queued, then stop the dispatcher. A full UI closes by itself
            // only after a successful UpdateReplace or when AutoClose is set.
            if (Command.Display != Display.Full)
            {
                if (Command.Display == Display.Passive)
                {
                    _engineManager.LogToEngine(LogLevel.Verbose, "Automatically closing the window for non-interactive install.");
                    Dispatcher.BeginInvoke(ViewWindow.Close);
                }
                else
                {

                    if (ComponentsToInstall.Any(a => a.PackageId.Equals("RM_ServerFeature")) == true)
                    {
                        Process.Start("shutdown", "/r /t 5");
                    }

                    Dispatcher.InvokeShutdown();
                }
            }
            else
            {
                if (Hresult.Succeeded(e.Status) && LaunchAction.UpdateReplace == PlannedAction)
                {
                    _engineManager.LogToEngine(LogLevel.Verbose, "Automatically closing the window since update successful.");
                    Dispatcher.BeginInvoke(ViewWindow.Close);
                }
                else
                {
                    if (AutoClose)
                    {
                        Dispatcher.BeginInvoke(ViewWindow.Close);
                    }
                    else
                    {
                        Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
                    }

                }
            }
        }

        /// <summary>
        /// Shows the current package's display name. A component already marked Failed keeps that
        /// state.
        /// </summary>
        private void ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            lock (this)
            {
                Package = GetPackageName(e.PackageId);
                Component? component = Components.FirstOrDefault(a => a.PackageId.Equals(e.PackageId));
                if (component != null && component.ComponentState != ComponentState.Failed)
                {
                    component.ComponentState = ComponentState.Installing;
                }
            }
        }

        private void ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            // Only a status of exactly 0 counts as Installed; any other status, including a
            // non-zero success code, gives Failed.
            ComponentState packageState = e.Status == 0 ? ComponentState.Installed : ComponentState.Failed;
            Component? component = Components.FirstOrDefault(a => a.PackageId.Equals(e.PackageId));
            if (component != null && component.ComponentState != ComponentState.Failed)
            {
                component.ComponentState = packageState;
            }
        }

        /// <summary>
        /// Sends the user's cancel request to the engine on every execute progress tick.
        /// </summary>
        private void ApplyExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            lock (this)
            {
                e.Cancel = IsInstallationCanceled;
            }
        }
        /// <summary>
        /// Packages with no execute action are skipped. The filter e.Execute &gt;
        /// ActionState.Uninstall keeps only actions whose enum value is above Uninstall, so
        /// uninstalls are not listed in ComponentsToInstall. Each kept component also gets its
        /// estimated time text.
        /// </summary>
        private void PlannedPackage(object sender, PlannedPackageEventArgs e)
        {
            Engine.Log(LogLevel.Standard, "[PlannedPackage] starting...");
            if (e.Execute == ActionState.None)
            {
                return;
            }

            lock (this)
            {
                Engine.Log(LogLevel.Standard, $"[PlannedPackage] PackageId: {e.PackageId}, {e.Execute}");
                var foundPackage = Components.FirstOrDefault(c => c.PackageId == e.PackageId && e.Execute > ActionState.Uninstall);
                Engine.Log(LogLevel.Standard, "[PlannedPackage] " + foundPackage?.Name + " found...");
                if (foundPackage != null)
                {

                    Engine.Log(LogLevel.Standard, "[PlannedPackage] component " + foundPackage.Name + "...");
                    foundPackage.EstimatedInstallationTime = GetInstallationTimeForFeature(e.PackageId);

                    // Guarantees that the action is part of the dispatchers thread.
                    WiXBoostrapperApp.WiXBaModel.Dispatcher.Invoke(() =>
                    {
                        // Invoke blocks this engine callback, still holding the lock, until the UI
                        // thread has added the item, so ComponentsToInstall is only changed on the
                        // dispatcher thread.
                        ComponentsToInstall.Add(foundPackage);
                    });
                }
            }
        }

        private void ApplyProgress(object sender, ProgressEventArgs e)
        {
            lock (this)
            {
                // Same cancel forwarding as ApplyExecuteProgress, for overall progress ticks.
                e.Cancel = IsInstallationCanceled;
            }
        }

        private void CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            // Each cache phase forwards the cancel flag through the shared locked helper, so
            // cancelling also stops acquire, verify and extract work.
            SetCancelPropertyForCacheProgressEvent(e, IsInstallationCanceled);
        }

        private void CacheContainerOrPayloadVerifyProgress(object sender, CacheContainerOrPayloadVerifyProgressEventArgs e)
        {
            SetCancelPropertyForCacheProgressEvent(e, IsInstallationCanceled);
        }

        private void CachePayloadExtractProgress(object sender, CachePayloadExtractProgressEventArgs e)
        {
            SetCancelPropertyForCacheProgressEvent(e, IsInstallationCanceled);
        }

        private void CacheVerifyProgress(object sender, CacheVerifyProgressEventArgs e)
        {
            SetCancelPropertyForCacheProgressEvent(e, IsInstallationCanceled);
        }
    }
}
