/*
 * Gathers the installer's shared constants: Burn variable names, package and feature identifiers,
 * resource keys for localized strings, colors, image paths, folder names and fixed messages. Three
 * read-only tables map package identifiers to estimated install minutes and to process names, and
 * language names to culture codes. Everything is static, so nothing here needs construction or a
 * call order.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp;

public class Consts
{
    /// <summary>
    /// WixBundleVersion, WixBundleLayoutDirectory and WixBundleLog are built-in Burn variables,
    /// while InstallFolder is a variable the bundle itself defines.
    /// </summary>
    public const string BurnBundleVersionVariable = "WixBundleVersion";
    
    public const string BurnBundleInstallDirectoryVariable = "InstallFolder";
    
    public const string BurnBundleLayoutDirectoryVariable = "WixBundleLayoutDirectory";
    
    public const string BurnBundleLogVariable = "WixBundleLog";

    public const string IsAutoUpdateEnabledVariable = "IsAutoUpdateEnabled";

    public const string IsAutoAddEnabledVariable = "IsAutoAddEnabled";
    
    /// <summary>
    /// Static readonly rather than const because Color is a struct, which C# cannot declare const;
    /// each value is built once when the class initializes.
    /// </summary>
    public static readonly System.Windows.Media.Color TorlalioRedColor = System.Windows.Media.Color.FromRgb(203, 51, 59);
    
    public static readonly System.Windows.Media.Color TorlalioGreenColor = System.Windows.Media.Color.FromRgb(0, 189, 9);
    
    /// <summary>
    /// Fallback path under the 32-bit Program Files folder of a default Windows layout.
    /// </summary>
    public const string DefaultInstallDirectory = @"C:\Program Files (x86)\Pritatro";
    
    /// <summary>
    /// Package identifiers are matched by exact, case-sensitive string equality, both as keys of
    /// the planner's handler table and when the planner looks up checked components, so they must
    /// equal the package ids the bundle declares.
    /// </summary>
    public const string VsC2013X86PackageId = "VC_REDIST_2013_X86";

    public const string VsC2013X64PackageId = "VC_REDIST_2013_X64";

    public const string VsC20152022X86PackageId = "VC_REDIST_X86";

    public const string VsC20152022X64PackageId = "VC_REDIST_X64";

    public const string SqlServerExpressPackageId = "sqlServer2022Express";
    
    public const string SqlServerExpressCuPackageId = "sqlServer2022ExpressCu";

    public const string RmServerFeaturePackageId = "RM_ServerFeature";
    
    public const string RmcFeaturePackageId = "RMC";
    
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

    public const string RmSuitePackageId = "RmSuite";

    public const string AutoUpdateFeaturePackageId = "AUTOUPDATE_FEATURE";

    public const string AutoAddFeaturePackageId = "AUTOADD_FEATURE";
    
    /// <summary>
    /// Keys into the merged resource dictionaries; BaseViewModel.GetResourceValueById turns a
    /// missing key into empty text rather than an error.
    /// </summary>
    public const string OperatingSystemResourceId = "IDS_OPERATING_SYSTEM";
    
    public const string CpuResourceId = "IDS_CPU";
    
    public const string MemoryResourceId = "IDS_MEMORY";
    
    public const string DiskSpaceResourceId = "IDS_DISK_SPACE";
    
    public const string SqlServerName = "SQL Server";

    public const string NextButtonResourceId = "IDS_NEXT_BUTTON";
    
    public const string CloseButtonResourceId = "IDS_CLOSE";

    public const string InstallButtonResourceId = "IDS_INSTALL";

    public const string MinutesResourceId = "IDS_MINUTES";
    
    public const string MinuteResourceId = "IDS_MINUTE";

    public const string WelcomeMessageResourceId = "IDS_WELCOME_MSG";

    public const string NewerVersionInfoResourceId = "IDS_NEWER_VERSION_INSTALLED";
    
    /// <summary>
    /// Names of bundle variables, not resource keys, so they are read from the engine rather than
    /// from the resource dictionaries.
    /// </summary>
    public const string ReleaseVersionVariableName = "ReleaseVersion";

    public const string WelcomeScreenAppInstallationNameVariableName = "WelcomeScreenAppInstallationName";

    public const string CancelConfirmationResourceId = "IDS_CANCEL_CONFIRMATION";

    public const string AutoUpdateFeatureDescriptionResourceId = "IDS_AUTOUPDATE_FEATURE_DESC";

    public const string AutoAddFeatureDescriptionResourceId = "IDS_AUTOADDRADIO_FEATURE_DESC";

    /// <summary>
    /// Install estimates in whole minutes per package; ids with no entry, such as the auto-update
    /// and auto-add features, throw on indexing, so lookups need TryGetValue. For example, the RM
    /// server feature together with both SQL Server packages adds 5 + 6 + 5 = 16 minutes.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, int> EstimatedInstallationFeaturesTimeInMinutes =
        new Dictionary<string, int>
        {
            { RmcFeaturePackageId, 2 },
            { SqlServerExpressCuPackageId , 5 },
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
            { VsC2013X64PackageId,  1 },
            { VsC20152022X86PackageId, 1 },
            { VsC20152022X64PackageId, 1 },
            { CpsFeaturePackageId, 2 },
            { CpsLiteFeaturePackageId, 2 }
        };

    /// <summary>
    /// Maps four package ids to process names; every other package has no entry here.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> ApplicationsProcessName =
        new Dictionary<string, string>()
        {
            { RmServerFeaturePackageId, "RMServerUtility" },
            { CpsFeaturePackageId, "CPSShell" },
            { RmcFeaturePackageId, "Pritatro.CommonCPS.RadioManagement.Shell" },
            { RmJobProcessorPackageId, "ExecutorConfigUI.JP" }
        };
    
    /// <summary>
    /// Keys are language names, values are culture codes; only English uses a neutral code, every
    /// other entry includes a region, and SpanishLatinAmerica maps to es-CO.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> LanguagesToCodes = new Dictionary<string, string>
    {
        {"English", "en"},
        {"Portuguese", "pt-BR"},
        {"Chinese", "zh-CN"},
        {"Russian", "ru-RU"},
        {"French", "fr-FR"}, 
        {"SpanishLatinAmerica", "es-CO"},
        {"German", "de-DE"}, 
        {"Spanish", "es-ES"}, 
        {"Italian", "it-IT"}, 
        {"Turkish", "tr-TR"},
        {"Polish", "pl-PL"}, 
        {"Ukrainian", "uk-UA"}
    };
    
    /// <summary>
    /// SQL Server setup switches: upgrade the named instance quietly, accept the license terms and
    /// skip the pending-reboot rule.
    /// </summary>
    public const string SqlUpgradeInstallationParameters = "/ACTION=UPGRADE /INSTANCENAME=MOTORMSVR2 /Q /IACCEPTSQLSERVERLICENSETERMS /SKIPRULES=RebootRequiredCheck";

    public const string NoComponentsSelectedMessage = "No components selected for installation.";

    public const int ErrorProductCode = 1638;

    /// <summary>
    /// Relative URIs that go up one folder into Images, so each resolves against the base URI of
    /// whoever uses it.
    /// </summary>
    public const string GreenTickImageUri = "../Images/tick_green.png";

    public const string CrossImageUri = "../Images/x.png";

    public const string CheckImageUri = "../Images/check.png";

    public const string CheckWarningImageUri = "../Images/check_warning.png";

    public const string StopImageUri = "../Images/stop.png";
    
    public const string AdditionalAppsFolderName = "Additional_Apps";

    public const string DocumentationFolderName = "Documentation";

    public const string InvalidCommandLineParametersMessage =
        "The setup command line is invalid. The setup cannot proceed.";

    /// <summary>
    /// Prefix of a command-line argument; the text after the equals sign carries its value.
    /// </summary>
    public const string CmdFeatureParameterName = "ISFeatureInstall=";

    public const string SqlServerInstallationParametersVariableName = "SQLServerInstallationParameters";

    public const float AutoUpdateAdditionalSpaceNeededGb = 2;
}
