/*
 * Gathers into one contract the events and helper methods a radio-management host exposes for
 * import, export, template editing, package and firmware lookup, PCR checks and license filtering.
 * Several members share names and list types with methods of IRadioFeatureOperation.
 */
using System;
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IRmcExportInterface
    {
        //event
        event EventHandler<OpenFileEventArgs> ImportDeviceEvtHandler;
        /// <summary>
        /// Shares OpenFileEventArgs with the import-device and archive-parse events, so one handler
        /// typed on that args class can be attached to all three.
        /// </summary>
        event EventHandler<OpenFileEventArgs> ImportTemplateEvtHandler;
        event EventHandler<ExportDeviceEventArgs> ExportDeviceEvtHandler;
        event EventHandler<DeviceEventArgs> EditTemplateEvtHandler;
        event EventHandler<PcrUpdateTemplateEventArgs> PCRUpdateTemplateEvtHandler;
        event EventHandler<AnalysisPackageEventArgs> AnalysisPackageEvtHandler;
        event EventHandler<ListLpPackageEventArgs> LanguagePackInfosEvtHandler;
        event EventHandler<ListTtsLpPackageEventArgs> TTSLanguagePackInfosEvtHandler;
        /// <summary>
        /// Astro and PCR language-pack compatibility checks each have their own event and args
        /// type, so subscribing to one does not subscribe to the other.
        /// </summary>
        event EventHandler<AstroLanguageCompatibleCheckEventArgs> AstroLanguagePackCompatibleCheckEvtHandler;
        event EventHandler<PcrfwPackageEventArgs> PCRFWCPInfosEvtHandler;
        event EventHandler<PcrfwPackageRegistryInfoEventArgs> PCRFWPackageRegistryInfoEventHandler;
        event EventHandler<PcrLanguagePackCompatibleCheckEventArgs> PcrLanguagePackCompatibleCheckHandler;

        event EventHandler<ModelTierEventArgs> ModelTierEvtHandler;
        /// <summary>
        /// These two mirror IRadioFeatureOperation's GetVaInstallationPath and
        /// GetTTSInstallationPath, but as events with dedicated args types.
        /// </summary>
        event EventHandler<GetVaInstallationPathEventArgs> GetVAInsallationPathEventHandler;
        event EventHandler<GetTtsInstallationPathEventArgs> GetTTSInsallationPathEventHandler;
        event EventHandler<PcrWritingEventArgs> PCRWritingCheckEvtHandler;
        /// <summary>
        /// Its args type is the one IRadioFeatureOperation.ParsePcrCFSXmlString returns, so a parse
        /// result can be handed straight to this event's subscribers.
        /// </summary>
        event EventHandler<ParsePcrCfsEventArgs> ParsePcrCFSEventHandler;
        event EventHandler<GetPcrUserRegionArgs> GetPcrCpsUserRegionHandler;
        event EventHandler<UpdatePcrFwDescriptionArgs> UpdatePcrFwDescriptionHandler;
        event EventHandler<FirmwareUpgradeIncludeEqualEventArgs> FirmwareUpgradeIncludeEqualHandler;
        event EventHandler<IsSameFwVersionUpgradeSupportedEventArgs> IsSameFWVersionUpgradeSupportedHandler;
        /// <summary>
        /// License filtering exists both as these events and as the FilterLicenseList and
        /// PCRFilterLicenseList methods below, with matching list types.
        /// </summary>
        event EventHandler<FilterLicenseEventArgs> FilterLicenseEvtHandler;
        event EventHandler<PcrFilterLicenseEventArgs> PCRFilterLicenseEvtHandler;
        event EventHandler<GenerateLicenseFilterEventArgs> GenerateLicenseFilterEvtHandler;

        event EventHandler<UpgradeTemplateByFeaturesEventArgs> UpgradeTemplateByFeaturesEvtHandler;
        event EventHandler<ApplyRadioWithFeaturesEventArgs> ApplyRadioWithFeaturesEvtHandler;
        event EventHandler<PopulateRadioFeaturesFromCodeplugEventArgs> PopulateRadioFeaturesFromCodeplugEvtHandler;
        event EventHandler<ParseRadioFeatureEventArgs> ParseRadioFeatureEvtHandler;
        event EventHandler<RadioCfsChangesInUpgradeEventArgs> RadioCfsChangesInUpgradeEvtHandler;

        /// <summary>
        /// IsFreon exists both as this event and as the method below, which takes only a model
        /// number, while IRadioFeatureOperation.IsFreon also needs a product family.
        /// </summary>
        event EventHandler<IsFreonEventArgs> IsFreonEvtHandler;

        event EventHandler<OpenFileEventArgs> ParseAchiveEvtHandler;

        /// <summary>
        /// This method is to screen whether the radio is freon.
        /// </summary>
        /// <param name="modleNumber">this parament is ModelNumber.</param>
        /// (1)-is freon. (2)-not freon.
        bool IsFreon(string modelNumber);

        /// <summary>
        /// Takes a single integer progress value, and the contract sets no range or unit for it.
        /// </summary>
        void UpdateProgress(int curValue);

        Pritatro.CommonCPS.Server.EntityModel.Template SaveCodeplugToServer(
            byte[] fileContent, Radio radio, Template templateObj);

        /// <summary>
        /// Product family is a plain int here, unlike the ProductFamily enum in
        /// IRadioFeatureOperation.
        /// </summary>
        bool IsFirmwareUpgradeIncludeEqual(int productFamily, string ModelNumber, string CFS);

        /// <summary>
        /// This method as the interface of IRadioFeatureOperation.
        /// </summary>
        /// <typeparam name="T">this paraments is same as T[] XMLToEntityCollections<T>(string xmlData)</typeparam>
        /// <param name="xmlData">XML need to be deserailize</param>
        /// <returns></returns>
        T[] XMLToEntityCollections<T>(string xmlData);

        /// <summary>
        /// This method as the interface of IRadioFeatureOperation.
        /// </summary>
        /// <typeparam name="T">this paraments is same as string XMLToEntityCollections<T>(string xmlData)</typeparam>
        /// <param name="obj">object to be serialized</param>
        /// <returns></returns>
        string EntityCollectionsToXML<T>(T[] obj);

        String ParseFeatureCode(Int32 featureCode, string modelNumber);

        List<RadioEntitledLicense> FilterLicenseList(List<RadioEntitledLicense> originalLicenseList);
        
        /// <summary>
        /// Unlike the IRadioFeatureOperation overload, this takes a serial number instead of a
        /// Radio, and it still reports the CFS model type through an out parameter.
        /// </summary>
        List<RadioFeatureRequest> PopulateRadioFeaturesFromCodeplug(string serialNumber, Template template, out int cfsModelType);

        List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseList(List<RadioEntitledLicense> licenseList);
    }
}
