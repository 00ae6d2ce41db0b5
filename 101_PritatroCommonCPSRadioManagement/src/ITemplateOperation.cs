using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The radio feature operation of the management client: it hands template work to the tool
    /// that hosts it through RmcExportInterface (TemplateOperation).
    /// </summary>
    public interface ITemplateOperation : IRadioFeatureOperation
    {
        SaveCodeplugToRmcDelegate SaveCodeplugDelegate { get; set; }

        void EditTemplateByCPS(byte[] fileContent, Radio rd, Template temp);

        void PCRUpdateTemplate(Radio radio);

        Template UpgradeTemplateByFeatures(Template template, string sourceCFS, List<RadioFeatureRequest> radioLicenses, out bool needUpgradeFirmware);

        bool CheckAstroUpgradeWithLanugagePackIsSupported(string radioFWVersion, string cvnFWVersion);

        bool CheckIsSupportedLanguagePack(string fwVersion, int? languageIndex = null);

        string AstroDecodeLanguageIndexToLPID(int? languageIndex);

        Template ParseTemplateFile(string filePath, string password, bool ignorPwdValidation = false);
    }
}
