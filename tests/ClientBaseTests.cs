using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Rules of the desktop client base (091, 035, 094) that run without WPF. RuntimeInfo holds a WPF
    /// icon field, so under Mono no code that reads it can run.
    /// </summary>
    public class ClientBaseTests
    {
        [Fact]
        public void ModulesAreOfferedOnlyToTheirProductLinesAndInConfigurationMode()
        {
            Assert.False(ModuleNames.IsModuleNameMatched(ModuleNames.Set, PACIdentifier.ASTRO));
            // PCRTemplate is a Template-mode module only.
            Assert.False(ModuleNames.IsModuleNameMatched(ModuleNames.PCRTemplate, PACIdentifier.PCR));
            // A name that is no module constant is not restricted.
            Assert.True(ModuleNames.IsModuleNameMatched("NoSuchModule", PACIdentifier.ASTRO));
        }

        [Fact]
        public void LicenceFeatureNamesGiveTheirApplicationLicenceType()
        {
            Assert.Equal(AppLicenseType.RadioManagement, Utility.GetAppLicenseTypeByName("NA_RMSERVER_RM"));
            Assert.Equal(AppLicenseType.NPSPACChannel, Utility.GetAppLicenseTypeByName("NA_TRBOCPS_NPSPAC"));
            Assert.Equal(AppLicenseType.AndroidEMEA, Utility.GetAppLicenseTypeByName("EMEA_OTHER_FEATURE"));
            Assert.Throws<System.ArgumentNullException>(() => Utility.GetAppLicenseTypeByName(""));
        }

        [Fact]
        public void StoredLanguageSettingOfAMatrixRadioShowsItsLanguageNames()
        {
            string setting = "[{\"LanguageID\":\"1\",\"LanguageName\":\"English\"},{\"LanguageID\":\"2\",\"LanguageName\":\"Deutsch\"}]";

            Assert.Equal("English,Deutsch", LanguageSettingConverter.Convert2UIDispaly(setting, new MatrixRadioSummaryDTO()));
            Assert.Equal(string.Empty, LanguageSettingConverter.Convert2UIDispaly("[]", new MatrixRadioSummaryDTO()));
        }
    }
}
