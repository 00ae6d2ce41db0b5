/*
 * Holds the fixed values the installer shares: Burn variable names, package and feature
 * identifiers, Windows result codes, UI image paths, localized resource ids, command-line tokens
 * and hardware thresholds. The package-id constants are also the keys of the estimate and
 * process-name tables at the end, so renaming an id there changes which entries those tables hold.
 * Const members are compiled into every caller, so changing one means rebuilding the code that
 * uses it. The arrays, colors and dictionaries are static readonly and are built once when the
 * class's static fields initialize. System.Windows.Media is imported only for the Color values.
 */
using System.Windows.Media;

namespace Bootstrapper.Shared.Consts
{
    /// <summary>
    /// Represents constants used in the Pritatro Solutions Installer.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Burn built-in variable names; each string must match the engine's spelling exactly.
        /// </summary>
        public const string BurnBundleVersionVariable = "WixBundleVersion";

        /// <summary>
        /// Not one of the WixBundle built-ins; it names a variable defined by the bundle itself.
        /// </summary>
        public const string BurnBundleInstallDirectoryVariable = "InstallFolder";

        public const string BurnBundleLayoutDirectoryVariable = "WixBundleLayoutDirectory";

        public const string BurnBundleLogVariable = "WixBundleLog";

        /// <summary>
        /// These are variable names; the matching feature ids, AUTOUPDATE_FEATURE and
        /// AUTOADD_FEATURE, are separate constants further down.
        /// </summary>
        public const string IsAutoUpdateEnabledVariable = "IsAutoUpdateEnabled";

        public const string IsAutoAddEnabledVariable = "IsAutoAddEnabled";

        /// <summary>
        /// Holds a variable name, not a path: the Burn built-in variable recording where the bundle
        /// was originally launched from.
        /// </summary>
        public const string WiXRunDirectory = "WixBundleOriginalSource";

        public const string DefaultApplicationName = "Pritatro Solutions Installer";

        /// <summary>
        /// Fixed fallback path used as a literal rather than resolved from the system.
        /// </summary>
        public const string DefaultInstallDirectory = @"C:\Program Files (x86)\Pritatro";

        /// <summary>
        /// Package and feature identifiers; several of them key the lookup tables at the end of the
        /// class.
        /// </summary>
        public const string VsC2013X86PackageId = "VC_REDIST_2013_X86";

        public const string VsC2013X64PackageId = "VC_REDIST_2013_X64";

        public const string VsC20152022X86PackageId = "VC_REDIST_X86";

        public const string VsC20152022X64PackageId = "VC_REDIST_X64";

        /// <summary>
        /// Base SQL Server Express package and its cumulative-update package; the estimate table
        /// gives them 6 and 5 minutes.
        /// </summary>
        public const string SqlServerExpressPackageId = "sqlServer2022Express";

        public const string SqlServerExpressCuPackageId = "sqlServer2022ExpressCu";

        public const string RmServerFeaturePackageId = "RM_ServerFeature";

        public const string RmcFeaturePackageId = "RMC";

        public const string RcFeaturePackageId = "RC";

        public const string CpsFeaturePackageId = "CPS";

        public const string CpsLiteFeaturePackageId = "CPSLite";

        public const string PritatroDriverPackageId = "pritatroRadioDriver";

        public const string FlashzapDriverPackageId = "pritatroFlashzapDriver";

        public const string RmDeviceProgrammerPackageId = "RM_Device_Programmer";

        public const string RmJobProcessorPackageId = "RM_Job_Processor";

        public const string RmUpgradeServicePackageId = "RM_Upgrade_Service";

        public const string TunerPackageId = "Tuner";
        
        public const string RdacPackageId = "RDAC";

        public const string AirTracerPackageId = "AirTracer";

        /// <summary>
        /// RmSuitePackageId has no entry in either package table below, so lookups by it must allow
        /// the key to be missing.
        /// </summary>
        public const string RmSuitePackageId = "RmSuite";

        /// <summary>
        /// Literal display text, not a resource id, so it is shown untranslated.
        /// </summary>
        public const string RmSuiteFeatureDisplayName = "MOTOTRBO Radio Management suite";

        public const string AutoUpdateFeaturePackageId = "AUTOUPDATE_FEATURE";

        public const string AutoAddFeaturePackageId = "AUTOADD_FEATURE";

        public const string InstallerDirectoryVariableName = "InstallerDirectory";

        /// <summary>
        /// SQL Server setup switches for a quiet in-place upgrade of the instance named in the
        /// string, with the license accepted and the reboot-pending rule skipped.
        /// </summary>
        public const string SqlUpgradeInstallationParameters = "/ACTION=UPGRADE /INSTANCENAME=MOTORMSVR2 /Q /IACCEPTSQLSERVERLICENSETERMS /SKIPRULES=RebootRequiredCheck";

        /// <summary>
        /// Variable names for two versions: the SQL Server version the bundle targets and the one
        /// found installed.
        /// </summary>
        public const string SqlTargetVersionVariableName = "SqlServerExpressTargetVersion";

        public const string SqlInstalledVersionVariableName = "SqlVersion";

        /// <summary>
        /// Standard Windows result codes: 1602 user cancelled, 1638 another version already
        /// installed, 3017 failed with a restart needed, 3010 succeeded with a restart needed, 740
        /// elevation required.
        /// </summary>
        public const int UserCancellationCode = 1602;

        public const int ErrorProductVersion = 1638;

        public const int ErrorFailRebootRequired = 3017;

        public const int RebootRequiredCode = 3010;

        public const int ErrorElevationCode = 740;

        public const int MaxServiceRetries = 3;

        /// <summary>
        /// Consecutive Windows Installer service errors 1920 to 1923: start, stop, delete and
        /// install of a service failed.
        /// </summary>
        public const int ServiceFailedToStartErrorCode = 1920;

        public const int ServiceCouldNotBeStoppedErrorCode = 1921;

        public const int ServiceCouldNotBeDeletedErrorCode = 1922;

        public const int ServiceCouldNotBeInstalledErrorCode = 1923;

        /// <summary>
        /// Evaluates to 2000 / 1024.0, about 1.95; the .0 makes it floating-point division, since
        /// integer 2000 / 1024 would give 1.
        /// </summary>
        public const double AutoUpdateAdditionalSpaceNeededGb = 2000 / 1024.0;

        /// <summary>
        /// Relative paths, so they resolve against the location of whatever loads them.
        /// </summary>
        public const string GreenTickImageUri = "../Assets/Images/tick_green.png";

        public const string CrossImageUri = "../Assets/Images/x.png";

        public const string CheckImageUri = "../Assets/Images/check.png";

        public const string CheckWarningImageUri = "../Assets/Images/check_warning.png";

        public const string StopImageUri = "../Assets/Images/stop.png";

        /// <summary>
        /// Resource ids for the hardware check rows; each looks up localized text rather than being
        /// the text itself.
        /// </summary>
        public const string OperatingSystemResourceId = "IDS_OPERATING_SYSTEM";

        public const string CpuResourceId = "IDS_CPU";

        public const string MemoryResourceId = "IDS_MEMORY";

        public const string DiskSpaceResourceId = "IDS_DISK_SPACE";

        public const string SqlServerName = "SQL Server";

        /// <summary>
        /// Hardware thresholds: at least 4 GB of RAM and 6 processors.
        /// </summary>
        public const float MinRamSize = 4; // Ram values in GB.

        public const int MinProcessorCount = 6;

        /// <summary>
        /// Resource ids for button captions and messages, resolved against the localized resources.
        /// </summary>
        public const string NextButtonResourceId = "IDS_NEXT_BUTTON";

        public const string CloseButtonResourceId = "IDS_CLOSE";

        public const string InstallButtonResourceId = "IDS_INSTALL";

        public const string MinutesResourceId = "IDS_MINUTES";

        public const string MinuteResourceId = "IDS_MINUTE";

        public const string WelcomeMessageResourceId = "IDS_WELCOME_MSG";

        public const string NewerVersionInfoResourceId = "IDS_NEWER_VERSION_INSTALLED";

        public const string CancelConfirmationResourceId = "IDS_CANCEL_CONFIRMATION";

        public const string AutoUpdateFeatureDescriptionResourceId = "IDS_AUTOUPDATE_FEATURE_DESC";

        public const string AutoAddFeatureDescriptionResourceId = "IDS_AUTOADDRADIO_FEATURE_DESC";

        public const string ReleaseVersionVariableName = "ReleaseVersion";

        public const string WelcomeScreenAppInstallationNameVariableName = "WelcomeScreenAppInstallationName";

        public const string SqlServerInstallationParametersVariableName = "SQLServerInstallationParameters";

        /// <summary>
        /// Bare folder names, not paths; callers combine them with a base directory.
        /// </summary>
        public const string AdditionalAppsFolderName = "Additional_Apps";

        public const string DocumentationFolderName = "Documentation";

        /// <summary>
        /// Literal English messages, not resource ids, so the resource lookup does not translate
        /// them.
        /// </summary>
        public const string InvalidCommandLineParametersMessage = "The setup command line is invalid. The setup cannot proceed.";

        public const string NoComponentsSelectedMessage = "No components selected for installation.";

        public const string QuestionForRestartDuringComponentInstallation = "Do you want to restart your computer to continue with the installation?";

        /// <summary>
        /// Includes the trailing "=", so the feature value is the text right after this prefix, as
        /// in ISFeatureInstall=X.
        /// </summary>
        public const string CmdFeatureParameterName = "ISFeatureInstall=";

        public const string CmdNoRebootParameterName = "/noreboot";

        /// <summary>
        /// ApplicationType is the variable name; the two constants after it are the values it can
        /// take.
        /// </summary>
        public const string ApplicationType = "ApplicationType";

        public const string RadioManagementApplicationType = "RadioManagementApplicationType";

        public const string RadioCentralApplicationType = "RadioCentralApplicationType";

        /// <summary>
        /// Key path without a hive; the caller chooses the root key it opens under.
        /// </summary>
        public const string ResumeRegistryKeyPath = @"SOFTWARE\PritatroSolutions\Software\InstallerState";

        /// <summary>
        /// Process names given without an extension.
        /// </summary>
        public static readonly string[] ServiceProcessesToKill = new[]
        {
            "RMDiscoveryServiceHost",
            "PritatroRMServer",
            "PritatroJobServer",
            "RMServicesWatchDogHost"
        };

        /// <summary>
        /// Defines the TorlalioRed color used in UI elements.
        /// </summary>
        public static readonly Color TorlalioRedColor = Color.FromRgb(203, 51, 59);

        /// <summary>
        /// Green counterpart of the red color above, RGB 0, 189, 9.
        /// </summary>
        public static readonly Color TorlalioGreenColor = Color.FromRgb(0, 189, 9);

        /// <summary>
        /// A collection that maps installation feature package identifiers to their estimated installation durations in minutes.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> EstimatedInstallationFeaturesTimeInMinutes = new Dictionary<string, int>
        {
            { RmcFeaturePackageId, 2 },
            { SqlServerExpressCuPackageId, 5 },
            { SqlServerExpressPackageId, 6 },
            { RmServerFeaturePackageId, 5 },
            { PritatroDriverPackageId, 1 },
            { FlashzapDriverPackageId, 1 },
            { RmDeviceProgrammerPackageId, 1 },
            { RmJobProcessorPackageId, 1 },
            { RmUpgradeServicePackageId, 1 },
            { TunerPackageId, 1 },
            { RdacPackageId, 1 },
            { AirTracerPackageId, 1 },
            { VsC2013X86PackageId, 1 },
            { VsC2013X64PackageId, 1 },
            { VsC20152022X86PackageId, 1 },
            { VsC20152022X64PackageId, 1 },
            { CpsFeaturePackageId, 2 },
            { CpsLiteFeaturePackageId, 2 },
            { RcFeaturePackageId, 2 },
        };

        /// <summary>
        /// Only five features map to a process name; any other package id is absent from this
        /// table. As with the estimate table above, a duplicate key would make the collection
        /// initializer throw during static initialization.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> ApplicationsProcessName = new Dictionary<string, string>()
        {
            { RmServerFeaturePackageId, "RMServerUtility" },
            { CpsFeaturePackageId, "CPSShell" },
            { RmcFeaturePackageId, "Pritatro.CommonCPS.RadioManagement.Shell" },
            { RmJobProcessorPackageId, "ExecutorConfigUI.JP" },
            { RmDeviceProgrammerPackageId, "RMDeviceMonitor" },
        };

        /// <summary>
        /// Keys are spelled like the Location enum members, so a member's name finds its code, e.g.
        /// Location.Global gives "US-PROD"; the default comparer is case-sensitive.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> LocationToCodes = new Dictionary<string, string>()
        {
            { "USDev", "US-DEV" },
            { "USDevWest", "US-DEV-WEST" },
            { "Australia", "AUS" },
            { "Global", "US-PROD" }
        };
    }
}
