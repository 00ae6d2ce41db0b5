using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.GenericModel;
using RadioLicenseBase = Pritatro.CommonCPS.RadioManagement.UIModels.RadioLicenseBase;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Outcome of an import that meets an existing item.
    /// </summary>
    public enum OverrideResult
    {
        /// <summary>
        /// The existing item is left as it is.
        /// </summary>
        Skip,
        /// <summary>
        /// No decision has been made.
        /// </summary>
        None,
        /// <summary>
        /// Existing items are overwritten for the rest of the import.
        /// </summary>
        OverrideAll,
        Override,
        NeverOverride,
        NeverOverrideAndCreateConfig,
    }

    /// <summary>
    /// Radio file, package, license and feature operations shared by the radio management services.
    /// </summary>
    public interface IRadioFeatureOperation
    {
        /// <summary>
        /// GetRadioOptionWithPCI
        /// </summary>
        /// <param name="EMRadio"></param>
        /// <returns></returns>
        List<HOption> GetRadioOptionWithPCI(KeyValuePair<Radio, Codeplug> EMRadio);

        /// <summary>
        /// get Radio's information from archive file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="IgnorePassword"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Radio ParseAchiveFile(string filePath, bool IgnorePassword, string password, out Dictionary<int, int> optionCount);
        /// <summary>
        /// Reads the archive at filePath and returns its content as xPBA bytes.
        /// </summary>
        byte[] ConvertArchiveToXpbaByteArray(string filePath);

        /// <summary>
        /// Get radio from PBA
        /// Must call this method on STA
        /// </summary>
        /// <param name="pbaData"></param>
        /// <returns></returns>
        Radio ParsePBA(byte[] pbaData, out Dictionary<int, int> optionCount, out string ArchiveFilePath, out bool canBePack,
            bool IgnorePassword, string password);

        /// <summary>
        /// Get radio from PBA
        /// !!!This method does not have package file content, can only used to help compare radio model
        /// !!!If need load package files at same time, please use ParsePBA
        /// !!!!Must call this method on Main UI Thread
        /// </summary>
        /// <param name="pbaData"></param>
        /// <returns></returns>
        Radio GetRadioFromPBA(byte[] pbaData);

        /// <summary>
        /// EMRadio defaults to an empty pair when the caller has no radio and codeplug to pass.
        /// </summary>
        Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc, DocChangedLog changedLog, ProductFamily productFamily, KeyValuePair<Radio, Codeplug> EMRadio = default);

        /// <summary>
        /// Writes the radio to filePathName; fieldError is passed in by the caller, not returned.
        /// </summary>
        void ExportDevice(Radio radio, string filePathName, string fieldError);

        /// <summary>
        /// Export device to MNIS XML file
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="filePathName"></param>
        /// <returns></returns>
        void ExportDeviceToMNISXML(Radio rd, string filePathName, string fieldError);

        /// <summary>
        /// This fuction is used to check whether the PCR radio can write
        /// </summary>
        /// <param name="radio"></param>
        /// <returns></returns>
        void ValidatePCRWriting(MatrixRadio radio);

        /// <summary>
        /// This fuction is used to check whether repeater RAS authentication is disabled
        /// </summary>
        /// <param name="radio"></param>
        /// <returns></returns>
        bool ValidateRepeaterRasAuthenticationDisabled(MatrixRadio radio);

        /// <summary>
        /// This fuction is used to check whether the privacy type is none or basic
        /// </summary>
        /// <param name="radio"></param>
        /// <returns></returns>
        bool ValidatePrivacyTypeNoneOrBasic(MatrixRadio radio);

        /// <summary>
        /// This function is used to check the compatibility of pcr language packages
        /// </summary>
        /// <param name="languagePackFamily"></param>
        /// <param name="languagePackId"></param>
        /// <param name="codeplugVersion"></param>
        /// <returns></returns>
        bool CheckPcrLanguagePackCompatible(LanguagePackFamily languagePackFamily, string languagePackId, string codeplugVersion);

        /// <summary>
        /// This function is used for parsing pcr cfs string
        /// </summary>
        /// <param name="xmlString">xml string</param>
        /// <returns>pcr cfs</returns>
        ParsePcrCfsEventArgs ParsePcrCFSXmlString(string xmlString, int? productFamily, string modelNumber, byte? wDate = null);
        
        /// <summary>
        /// Check whether the ModelRange is support
        /// pcr only
        /// </summary>
        /// <param name="modelNumber"></param>
        /// <returns></returns>
        bool AnslysisPCRModelNumber(string modelNumber);
        
        /// <summary>
        /// Reads package information from a single file.
        /// </summary>
        Package AnalysisPackageInfo(string filePath);
        /// <summary>
        /// Reads all the package entries found at filePath.
        /// </summary>
        IList<Package> AnalysisListPackageInfo(string filePath);

        /// <summary>
        /// Lists the PCR firmware and codeplug packages available.
        /// </summary>
        List<Package> PCRFWCPInfos();

        /// <summary>
        /// Overload that builds the package list from the given file info rather than looking it
        /// up.
        /// </summary>
        List<Package> PCRFWCPInfos(List<PackageFileInfo> packageFileInfoList);

        /// <summary>
        /// Pairs the firmware file's info with the package it describes.
        /// </summary>
        KeyValuePair<PackageFileInfo, Package> AnalysisPcrFirmware(string filePath);

        /// <summary>
        /// Lists the language packs available.
        /// </summary>
        List<Package> LanguagePackInfos();

        /// <summary>
        /// Reads package information from a WoC config file.
        /// </summary>
        Package AnalysisWoCConfigFileInfo(string filePath);

        /// <summary>
        /// Method to get VA installation path
        /// </summary>
        /// <returns></returns>
        string GetVaInstallationPath();

        /// <summary>
        /// Method to get TTS installation path
        /// </summary>
        /// <returns></returns>
        string GetTTSInstallationPath();

        /// <summary>
        /// Method to get Bluetooth sensor installation path
        /// </summary>
        /// <returns></returns>
        string GetBSInstallationPath();

        /// <summary>
        /// Method to get WoCConfig installation path
        /// </summary>
        /// <returns></returns>
        string GetWoCInstallationPath();

        /// <summary>
        /// This function is used to update pcr fw description by language
        /// </summary>
        /// <param name="MapForDescription"></param>
        /// <param name="PcrFwDescription"></param>
        /// <returns></returns>
        string UpdatePcrFwDescription(Dictionary<string, string> MapForDescription, string PcrFwDescription);

        /// <summary>
        /// Maps a numeric feature name tag to its display name.
        /// </summary>
        string GetLocalizedFeatureName(int featureNameTag);
        
        /// <summary>
        /// This function is used for filtering license list by model range file
        /// </summary>
        /// <param name="licenseList">license list to be filtered</param>
        /// <returns>filtered license list</returns>
        List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseList(List<RadioEntitledLicense> licenseList);

        /// <summary>
        /// CPS-side filter that turns PCR feature details into a UI collection.
        /// </summary>
        ObservableCollectionFast<CpsFeatureItem> CpsPcrFilterLicenseList(List<PcrFeatureDetail> licenseList);

        /// <summary>
        /// This function is used for generating license filter
        /// </summary>
        /// <param name="newSelectedLicenseGroup">selected license group</param>
        /// <param name="toUnselectedLicenseGroup">out ToUnselectedLicenseGroup</param>
        /// <returns>licnese filter</returns>
        RadioFeatureFilter GenerateLicenseFilter(IList<string> selectedlicenseGroup, 
            IList<string> newSelectedLicenseGroup, out IList<string> toUnselectedLicenseGroup);
        
        /// <summary>
        /// This function is used for Cps get pcr features
        /// </summary>
        /// <param name="featureNames">feature names</param>
        /// <returns>pcr feature details</returns>
        List<PcrFeatureDetail> CpsGetPcrFeatureDetail(FeatureList featureNames);

        /// <summary>
        /// This function is used to check features of PCR radios
        /// </summary>
        /// <param name="radio">radio</param>
        /// <param name="radioLicenses">radio license list</param>
        /// <param name="canUpgraded">whether the radio can be upgraded or not</param>
        /// <param name="anyInvalid">contains any invalid license</param>
        /// <param name="warning">warning message</param>
        /// <returns>result</returns>
        List<RadioFeatureRequest> ApplyRadioWithFeatures(Radio radio,
                                                       List<RadioSoftwareLicense> radioLicenses,
                                                       out bool canUpgraded, out bool anyInvalid, out String warning);

        /// <summary>
        /// cfsModelType is returned through the out parameter together with the feature requests.
        /// </summary>
        List<RadioFeatureRequest> PopulateRadioFeaturesFromCodeplug(Radio radio, Template targetTemplate, out int cfsModelType);
        
        /// <summary>
        /// This function is used for parsing featurelist
        /// </summary>
        /// <param name="featureSummary">feature summary</param>
        /// <param name="radioLicense">radio license</param>
        void ParseRadioFeature(RadioFeatureSummary featureSummary, RadioLicenseBase radioLicense);

        /// <summary>
        /// This function is used for getting feature filter
        /// </summary>
        /// <returns>feature filter</returns>
        List<RadioEntitledLicense> FilterLicenseList(List<RadioEntitledLicense> originalLicenseList);

        /// <summary>
        /// Returns a boolean that the caller uses to decide on the unlimited case.
        /// </summary>
        bool CheckForUnlimited();

        /// <summary>
        /// This method is for Export PCR Radio as .dat or .rst file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string AddFileSuffixForExportPCRRadio(string fileName);

        /// <summary>
        /// Lists codeplug versions supported up to the radio's maximum version.
        /// </summary>
        List<string> GetSupportedCodelugVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio);

        /// <summary>
        /// Variant of the supported-version list used when the codeplug version is being upgraded.
        /// </summary>
        List<string> GetSupportedCodelugVersion_forUpgradeCPVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio);

        /// <summary>
        /// Decides from the product family and model number.
        /// </summary>
        bool IsFreon(ProductFamily productFamily, string modelNumber);

        /// <summary>
        /// Validates the radio's IP against the chosen transport.
        /// </summary>
        void ValidateForeignIP(Radio radio, TransportPreference transport);

        /// <summary>
        /// Each of these package getters reads from the given codeplug.
        /// </summary>
        List<Package> GetVAPackages(Codeplug codeplug);

        List<Package> GetCACertificatePackages(Codeplug codeplug);

        List<Package> GetTTSPackages(Codeplug codeplug);

        /// <summary>
        /// Brings the historical codeplug of a restore job in line with the radio read from PBA.
        /// </summary>
        void UpdateRestoreJobzCodeplug(Codeplug historical_Codeplug, Radio radio_fromPBA);

        /// <summary>
        /// Sends the package file content of the historical codeplug to the server.
        /// </summary>
        void UploadPackageFileContentToServer(Codeplug Historical_Codeplug, List<ValidatedField> validateEntitySet);

        /// <summary>
        /// Turns the import option into the override decision used when existing items must never
        /// be overridden.
        /// </summary>
        OverrideResult GetResultForImportWithNeverOverride(ImportOption option);

        /// <summary>
        /// All input and output are wrapped in single objects, so fields can be added without
        /// changing the signature.
        /// </summary>
        ResultOfUpgradeCPVersion UpgradeCPVersion(InputOfUpgradeCPVersion _InputOfUpgradeCPVersion);
    }
}
