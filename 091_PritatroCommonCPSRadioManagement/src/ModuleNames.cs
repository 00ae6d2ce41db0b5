/*
 * Defines module-name string constants, most of them tagged with Mode, PAC and sometimes
 * RadioCentral attributes that state where each module applies. IsModuleNameMatched finds a
 * constant by reflection from its field name and reads those attributes. It returns true only when
 * the module lists the given PAC and the Configuration mode and also passes
 * IsApplicableForRadioCentral. That check calls CheckRadioCentralAttribute against the PAC and
 * agency role held in RuntimeInfo. Names that are null or match no field count as matched. Three
 * static arrays group existing constants into fixed sequences.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The module names.
    /// </summary>
    public static class ModuleNames
    {
        /// <summary>
        /// Both RadioCentral attributes matter only in a RadioCentral environment. The ASTRO one
        /// has IsRadioCentral false and never passes, so there this module is available only when
        /// RuntimeInfo.PACIdentifier is PCR and RuntimeInfo.AgencyRole is Administrator.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR, PACIdentifier.TELTERA })]
        [RadioCentral(false, PACIdentifier.ASTRO)]
        [RadioCentral(true, new[] { Security.SamlCommonUtility.Models.AgencyRole.Administrator }, PACIdentifier.PCR)]
        public const string ApplicationLicense = "ApplicationLicense";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string ASTRODataProfile = "ASTRODataProfile";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string ASTROOtarProfile = "ASTROOtarProfile";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string ASTROSystem = "ASTROSystem";

        /// <summary>
        /// Its modes lack Configuration, so IsModuleNameMatched always returns false for this
        /// constant, as it does for the other template-only ones, PCRTemplate and Template.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string ASTROTemplate = "ASTROTemplate";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        public const string Configuration = "Configuration";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        public const string ConfigurationEditor = "ConfigurationEditor";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR })]
        public const string DataMining = "DataMining";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        public const string Firmware = "Firmware";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        public const string Job = "Job";

        /// <summary>
        /// Every RadioCentral attribute here has IsRadioCentral false. In a RadioCentral
        /// environment CheckRadioCentralAttribute rejects each one, so IsModuleNameMatched returns
        /// false for any PAC or role; outside RadioCentral these attributes are ignored.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.ASTRO)]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string LanguagePack = "LanguagePack";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string BluetoothSensorFiles = "BluetoothSensorFiles";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string WoCConfigurationFiles = "WoCConfigurationFiles";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string OTAPKey = "OTAPKey";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string PrivacyKey = "PrivacyKey";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string RASKey = "RASKey";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string SymmetricKey = "SymmetricKey";

        [Mode(new[] { ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string PCRTemplate = "PCRTemplate";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string PCRSystem = "PCRSystem";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        public const string Radio = "Radio";

        [Mode(new[] { ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR })]
        public const string Template = "Template";

        /// <summary>
        /// In RadioCentral this passes only for a PCR runtime PAC with the Administrator role. An
        /// ASTRO or TELTERA runtime PAC fails the RadioCentral check even though the PAC attribute
        /// lists them.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.TELTERA, PACIdentifier.PCR })]
        [RadioCentral(true, new[] { Security.SamlCommonUtility.Models.AgencyRole.Administrator }, PACIdentifier.PCR)]
        public const string RadioLicense = "RadioLicense";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR, PACIdentifier.TELTERA })]
        public const string Set = "Set";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string SystemKey = "SystemKey";

        /// <summary>
        /// In RadioCentral this module passes only when the runtime PAC is ASTRO, for any of the
        /// default roles Administrator, Technician and Reader. With PCR, the second attribute has
        /// IsRadioCentral false and fails.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR })]
        [RadioCentral(true, PACIdentifier.ASTRO)]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string VoiceAnnouncement = "VoiceAnnouncement";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.ASTRO })]
        public const string CACertificates = "CACertificates";

        [Mode(new[] { ModeIdentifier.Configuration, ModeIdentifier.Template })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string TextToSpeech = "TextToSpeech";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string PBBAPKApplication = "PBBAPKApplication";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA, PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string ProvisioningPackage = "ProvisioningPackage";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERAHomeSet = "TELTERAHomeSet";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERAHomeSetEditor = "TELTERAHomeSetEditor";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERAPassword = "TELTERAPassword";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERAApplicationShortcut = "TELTERAApplicationShortcut";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERAApplicationWidget = "TELTERAApplicationWidget";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string TELTERACertificate = "TELTERACertificate";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.TELTERA })]
        public const string RadioLicense_TELTERA = "RadioLicense_TELTERA";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string CapacityMaxLicense = "CapacityMaxLicense";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string IPProgramSystem = "IPProgramSystem";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false, PACIdentifier.PCR)]
        public const string PCRManageSystem = "PCRManageSystem";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        public const string PreSharedKey = "PreSharedKey";

        /// <summary>
        /// Has no Mode or PAC attribute, and its value Home differs from its field name. GetField
        /// matches field names, so a lookup of Home finds no field and is treated as matched.
        /// </summary>
        public const string HomeScreen = "Home";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] {PACIdentifier.ASTRO, PACIdentifier.PCR})]
        public const string Conversion = "Conversion";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.ASTRO, PACIdentifier.PCR })]
        public const string TemplateConversion = "TemplateConversion";

        /// <summary>
        /// RadioCentral(false) without PACs keeps the default PacIdentifiers, but IsRadioCentral
        /// false alone makes CheckRadioCentralAttribute fail. So this constant and the three
        /// permission constants below it are unavailable in RadioCentral.
        /// </summary>
        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false)]
        public const string RmWidePermission = "RmWidePermission";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false)]
        public const string RadioPermission = "RadioPermission";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false)]
        public const string ShareableSetPermission = "ShareableSetPermission";

        [Mode(new[] { ModeIdentifier.Configuration })]
        [PAC(new[] { PACIdentifier.PCR })]
        [RadioCentral(false)]
        public const string ConfigurationPermission = "ConfigurationPermission";

        /// <summary>
        /// Example: Set with PACIdentifier.ASTRO returns false because its PAC attribute lists only
        /// PCR and TELTERA. Job with ASTRO returns true in any environment, since it lists ASTRO
        /// and Configuration and has no RadioCentral attribute.
        /// </summary>
        public static bool IsModuleNameMatched(string fieldName, PACIdentifier pacInfo)
        {
            if (fieldName == null)
            {
                return true;
            }

            // Each '?' becomes '_' so that a name such as RadioLicense?TELTERA finds the
            // RadioLicense_TELTERA field.
            if (fieldName.Contains('?'))
            {
                fieldName = fieldName.Replace('?', '_');
            }

            // Type.GetField without binding flags matches public fields by exact, case-sensitive
            // name. Any other text, such as a lowercase variant, falls through to the true result
            // below.
            var field = typeof(ModuleNames).GetField(fieldName);
            if (field == null)
            {
                return true;
            }
            // Each constant other than HomeScreen carries exactly one PAC and one Mode attribute.
            var pac = field.GetCustomAttribute<PACAttribute>();
            var mode = field.GetCustomAttribute<ModeAttribute>();

            // The && chain stops early, so the RadioCentral check runs only after the PAC and
            // Configuration tests pass.
            return pac.PACs.Contains(pacInfo) && mode.Modes.Contains(ModeIdentifier.Configuration)
                && IsApplicableForRadioCentral(field);
        }

        /// <summary>
        /// Uses the PAC and role from RuntimeInfo, not the pacInfo given to IsModuleNameMatched. It
        /// returns true when the member has no RadioCentral attribute or the environment is not
        /// RadioCentral; otherwise at least one attribute must pass.
        /// </summary>
        private static bool IsApplicableForRadioCentral(System.Reflection.MemberInfo field)
        {
            var attributes = field.GetCustomAttributes<RadioCentralAttribute>().ToList();
            // no attributes found
            if (!attributes.Any())
            {
                return true;
            }

            if (!RuntimeInfo.RadioCentral)
            {
                return true;
            }

            return attributes.Any(CheckRadioCentralAttribute);
        }

        /// <summary>
        /// An attribute passes only if IsRadioCentral is true, its PacIdentifiers contain
        /// RuntimeInfo.PACIdentifier and its Roles contain RuntimeInfo.AgencyRole. Example: the PCR
        /// attribute on ApplicationLicense fails for a Technician because its Roles hold only
        /// Administrator.
        /// </summary>
        private static bool CheckRadioCentralAttribute(RadioCentralAttribute attribute)
        {
            if (attribute.IsRadioCentral && attribute.PacIdentifiers.Contains(RuntimeInfo.PACIdentifier))
            {
                // this attribute is applicable to radio central
                return attribute.Roles.Any(x => x == RuntimeInfo.AgencyRole);
            }

            return false;
        }

        /// <summary>
        /// Resolves to Radio, PCRSystem, Job, Set and Configuration in that order. The TELTERA
        /// array below omits PCRSystem and lists Configuration before Set.
        /// </summary>
        public static readonly string[] ConfigurationLandPageArrayPCR =
        {
            Radio,
            PCRSystem,
            Job,
            Set,
            Configuration
        };

        public static readonly string[] ConfigurationLandPageArrayTELTERA =
        {
            Radio,
            Job,
            Configuration,
            Set
        };

        /// <summary>
        /// Holds Home and ConfigurationEditor. Home is not a field name, so IsModuleNameMatched
        /// counts it as matched.
        /// </summary>
        public static readonly string[] CPSLandPageArray =
        {
            HomeScreen,
            ConfigurationEditor
        };
    }
}
