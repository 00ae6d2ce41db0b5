/*
 * Defines a WCF service contract. Every operation except InitDeviceManager and
 * AstroReleaseFlashKey takes one event-args object and returns an object of the same type, so each
 * call's request data and results travel in one type. WCF serializes these arguments, so results
 * reach the caller only through the returned object, not through changes to the instance passed
 * in. Each method name is also the default WCF operation name, so renaming a member changes the
 * contract that both sides must share.
 */
using System.ServiceModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Interface.RmcCpsWcfContractInterfaceForTestsOnly
{
    #region WCF Contract Interface

    /// <summary>
    /// Exported method list from RMC to CPS
    /// </summary>
    [ServiceContract]
    public interface IRmcCpsWcfContract
    {
        /// <summary>
        /// Takes no arguments and reports its outcome only as a bool.
        /// </summary>
        [OperationContract]
        bool InitDeviceManager();
        /// <summary>
        /// ImportDevice and ParseAchive share OpenFileEventArgs with ImportTemplate, so any field
        /// added to that type affects all three operations.
        /// </summary>
        [OperationContract]
        OpenFileEventArgs ImportDevice(OpenFileEventArgs args);
        [OperationContract]
        OpenFileEventArgs ParseAchive(OpenFileEventArgs args);
        [OperationContract]
        DeviceEventArgs EditTemplate(DeviceEventArgs args);
        [OperationContract]
        OpenFileEventArgs ImportTemplate(OpenFileEventArgs args);
        [OperationContract]
        ExportDeviceEventArgs ExportDevice(ExportDeviceEventArgs args);

        /// <summary>
        /// Verify if host can access dvrs server.
        /// <remarks>
        /// The CPS only raises the event. It doesn't implement details
        /// </remarks>
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [OperationContract]
        ExportDvrsEventArgs ExportDVRS(ExportDvrsEventArgs args);

        /// <summary>
        /// Analysis package
        /// 1. package file must exist
        /// 2. read the file and verify the format of package
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [OperationContract]
        AnalysisPackageEventArgs AnalysisPackage(AnalysisPackageEventArgs args);
        [OperationContract]
        ListLpPackageEventArgs LanguagePackInfos(ListLpPackageEventArgs args);

        /// <summary>
        /// Each Astro language operation has its own args type, so its request and reply shape can
        /// change without touching the others.
        /// </summary>
        [OperationContract]
        AstroDecodeLanguageIndexToLpidEventArgs AstroDecodeLangageIndexToLpID(
            AstroDecodeLanguageIndexToLpidEventArgs args);
        [OperationContract]
        AstroLanguageCompatibleCheckEventArgs AstroLanguagePackCompatibleCheck(
            AstroLanguageCompatibleCheckEventArgs args);

        [OperationContract]
        AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs AstroUpgradeWithLanugagePackIsSupportedCheck(
            AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs args);
        
        /// <summary>
        /// IsOneWay is not set on this OperationContract, so this void call is still request-reply
        /// and the caller waits for the service to finish.
        /// </summary>
        [OperationContract]
        void AstroReleaseFlashKey();
        
        [OperationContract]
        PopulateRadioFeaturesFromCodeplugEventArgs PopulateRadioFeaturesFromCodeplug(
            PopulateRadioFeaturesFromCodeplugEventArgs args);
        /// <summary>
        /// Unlike the other operations, this args type is written with its namespace. The same type
        /// serves as both request and reply.
        /// </summary>
        [OperationContract]
        Infrastructure.Services.RMCExportToCPS.QueryUpdateRadioEventArgs QueryUpdateRadio(Infrastructure.Services.RMCExportToCPS.QueryUpdateRadioEventArgs args);

        /// <summary>
        /// using language to match cpg file and lp file, the return is: match lp, do not match cpg file, do not match lp
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [OperationContract]
        BindingServerLanguagePackEventArgs BindingServerLanguagePack(BindingServerLanguagePackEventArgs args);

        /// <summary>
        /// The RMCWnd_ prefix is part of the operation name that clients call.
        /// </summary>
        [OperationContract]
        IsFreonEventArgs RMCWnd_IsFreon(IsFreonEventArgs args);

        [OperationContract]
        PcrWritingEventArgs PCRWritingCheck(PcrWritingEventArgs args);

        [OperationContract]
        PcrUpdateTemplateEventArgs PCRUpdateTemplate(PcrUpdateTemplateEventArgs args);

        [OperationContract]
        ListTtsLpPackageEventArgs TTSLanguagePackInfos(ListTtsLpPackageEventArgs args);

        [OperationContract]
        PcrLanguagePackCompatibleCheckEventArgs PcrLanguagePackCompatibleCheck(
            PcrLanguagePackCompatibleCheckEventArgs args);

        [OperationContract]
        PcrfwPackageEventArgs PCRFWCPInfos(PcrfwPackageEventArgs args);

        [OperationContract]
        PcrfwPackageRegistryInfoEventArgs PCRFWPackageRegistryInfo(PcrfwPackageRegistryInfoEventArgs args);

        [OperationContract]
        PcrFirmwareAnalysisEventArgs PCRFirmwareAnalysis(PcrFirmwareAnalysisEventArgs args);

        [OperationContract]
        ModelTierEventArgs ModelTier(ModelTierEventArgs args);

        /// <summary>
        /// GetVAInsallationPath and GetTTSInsallationPath have the same shape but use separate args
        /// types.
        /// </summary>
        [OperationContract]
        GetVaInstallationPathEventArgs GetVAInsallationPath(GetVaInstallationPathEventArgs args);

        [OperationContract]
        GetTtsInstallationPathEventArgs GetTTSInsallationPath(GetTtsInstallationPathEventArgs args);

        /// <summary>
        /// Takes and returns ParsePcrCfsEventArgs, whereas the CFS checks in IDeviceOperation take
        /// plain strings.
        /// </summary>
        [OperationContract]
        ParsePcrCfsEventArgs ParsePcrCFS(ParsePcrCfsEventArgs args);

        [OperationContract]
        GetPcrUserRegionArgs GetPcrCpsUserRegion(GetPcrUserRegionArgs args);

        [OperationContract]
        UpdatePcrFwDescriptionArgs UpdatePcrFwDescription(UpdatePcrFwDescriptionArgs args);

        /// <summary>
        /// Like the other operations here, this returns its args type rather than a plain value, so
        /// any answer must be carried as a member of that object.
        /// </summary>
        [OperationContract]
        FirmwareUpgradeIncludeEqualEventArgs FirmwareUpgradeIncludeEqual(FirmwareUpgradeIncludeEqualEventArgs args);

        [OperationContract]
        IsSameFwVersionUpgradeSupportedEventArgs IsSameFWVersionUpgradeSupported(
            IsSameFwVersionUpgradeSupportedEventArgs args);

        [OperationContract]
        PcrFilterLicenseEventArgs PCRFilterLicense(PcrFilterLicenseEventArgs args);

        [OperationContract]
        GenerateLicenseFilterEventArgs GenerateLicenseFilter(GenerateLicenseFilterEventArgs args);

        /// <summary>
        /// ParseRadioFeature, UpgradeTemplateByFeatures and ApplyRadioWithFeatures each use a
        /// distinct args type, so a change to one of these types touches only its own operation.
        /// </summary>
        [OperationContract]
        ParseRadioFeatureEventArgs ParseRadioFeature(ParseRadioFeatureEventArgs args);

        [OperationContract]
        UpgradeTemplateByFeaturesEventArgs UpgradeTemplateByFeatures(UpgradeTemplateByFeaturesEventArgs args);

        [OperationContract]
        ApplyRadioWithFeaturesEventArgs ApplyRadioWithFeatures(ApplyRadioWithFeaturesEventArgs args);

        [OperationContract]
        RadioCfsChangesInUpgradeEventArgs RadioCfsChangesInUpgrade(RadioCfsChangesInUpgradeEventArgs args);
    }

    #endregion
}
