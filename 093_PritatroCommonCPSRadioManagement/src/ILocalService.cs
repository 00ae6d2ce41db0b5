using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;
using LanguageDetailInfo = Pritatro.CommonCPS.RadioManagement.UIModels.LanguageDetailInfo;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;
using RmWidePermission = Pritatro.CommonCPS.RadioManagement.UIModels.RmWidePermission;

#pragma warning disable 1591
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Provides general package action which some of Vendor-App(RM/PCR) need.Eg. RM needs Add&remove general packages. So put them in to a common interface.
    /// Make vendor App's local Service inherit this interface and share the code.
    /// </summary>
    public interface IGeneralPackageLocalService
    {
        ObservableCollection<GeneralPackage> GetGeneralPackages();

        IEnumerable<GeneralPackage> ListGeneralPackages();
    }

    /// <summary>
    /// Client-side service contract for the desktop app, covering connection, radios, templates,
    /// jobs, packages, licenses, help, migration and permission checks.
    /// </summary>
    public interface ILocalService : IGeneralPackageLocalService
    {
        bool IsConnected { get; }

        /// <summary>
        /// Returns whether the connection succeeded. A background connection is selected by the
        /// flag.
        /// </summary>
        bool Connect(bool backgroundconnection = false);

        void Disconnect();

        ObservableCollection<PCRSystem> GetPCRSystems(string groupID);

        ObservableCollection<PCRSystemInfo> GetPCRSystemInfos(string groupID);
        ObservableCollection<PCRSystem> GetRadioInfosByPCRSystem(string groupID, string systemID, string systemAlias, String subSystemType);
        ObservableCollection<PCRSystemRadioInfo> GetPCRSystemRadioInfos(string groupID);
        ObservableCollection<PCRSystem> GetPCRSystemInfosbyRadio(string radioID);
        void ValidateRRPJob(Radio radio, JobRequest rq);

       ObservableCollection<QueryGroup> GetQueryGroups(bool includedAll = false);
       ObservableCollection<Query> GetQueries(QueryGroup group);
       string GetQueryDefaultName();

        ObservableCollection<JobContainer> GetJobContainers();

        ObservableCollection<JobContainer> GetJobContainers(bool isRwJbc);

        JobContainerSummaryDTO GetJobContainerSummary(Guid guid);

        JobContainer GetJobContainers(Guid guid);

        /// <summary>
        /// Returns the container together with its jobs for the given container uuid.
        /// </summary>
        KeyValuePair<JobContainer, ObservableCollection<JobBase>> GetJobs(Guid jbcUuid);

        Job GetJob(Guid guid);

        ObservableCollection<RadioBase> GetRadiosUsingConfiguration(Guid configurationUuid);

        /// <summary>
        /// Gets the radios using configuration and radio's code plug is working Code plug.
        /// </summary>
        /// <param name="configurationUuid">The configuration uuid.</param>
        /// <param name="excludedRadioUuid">The excluded Radio Uuid</param>
        /// <returns></returns>
        ObservableCollection<RadioBase> GetRadiosUsingConfigurationWithWorkingCodeplug(Guid configurationUuid, Guid excludedRadioUuid);

        int GetRadiosCountUsingConfig(Guid configurationUuid);

        /// <summary>
        /// Gets a list of configurations compatible with selected radios
        /// </summary>
        /// <param name="productFamily">Limit the result based on given product family</param>
        /// <param name="filterParameter">Filter parameters to limit result set if <typeparam name="FilterParameter_OfListCompatibleConfiguration"></typeparam> is not null</param>
        /// <returns>A list of configurations with base UIModel type in Collection</returns>
        ObservableCollection<Configuration> GetCompatibleConfigurationList(ProductFamily? productFamily, FilterParameter_OfListCompatibleConfiguration filterParameter);


        List<string> GetMandatorySetsList();

        ObservableCollection<LanguagePack> GetLanguagePackages();
        ObservableCollection<VoiceAnnouncement> GetVoiceAnnouncementPackages();
        ObservableCollection<BluetoothSensorFile> GetBluetoothSensorPackages();
        ObservableCollection<WoCConfigurationFile> GetWoCConfigurationPackages();
        ObservableCollection<CACertificates> GetCACertificatesPackages();
        ObservableCollection<TextToSpeech> GetTextToSpeechPackages();

        ObservableCollection<Firmware> GetFirmwarePackages();

        /// <summary>
        /// By default, related jobs are loaded before returning. Pass false to defer them.
        /// </summary>
        RadioDetails GetRadioDetails(Guid id, bool loadJobsSynchronously = true);

        /// <summary>
        /// Paged: startIndex and count select a window of historical jobs.
        /// </summary>
        List<HistoricalJob> GetRadioHistoricalJobs(Guid radioId, int startIndex, int count);

        int GetDeviceRWJobsCount(Guid deviceID);

        RadioDetails GetRadioDetailsBySerialNumber(String serialNumber);

        /// <summary>
        /// Get Radios under folder according to WorkMode.
        /// </summary>
        /// <value>
        /// The radios.
        /// </value>
        ObservableCollection<RadioBase> GetRadios(Group group, WorkMode workMode);

        /// <summary>
        /// Get Radios under the selected folder to conver to PCR Radio.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        ObservableCollection<RadioBase> GetRadiosForConversion(Group group);

        ObservableCollection<LanguageDetailInfo> GetRadioLanguagesDetailInfo(Guid radioUUID);

        ObservableCollection<VoiceDetailInfo> GetRadioVADetailInfo(Guid radioUUID);

        ObservableCollection<LanguageDetailInfo> GetTemplateLanguagesDetailInfo(Guid templateUUID);

        ObservableCollection<VoiceDetailInfo> GetTemplateVADetailInfo(Guid templateUUID);

        /// <summary>
        /// Get Device Cert Info of one Radio
        /// </summary>
        /// <param name="radioUUID"></param>
        /// <returns></returns>
        ObservableCollection<PCRDeviceCertificateDetailInfo> GetRadioPCRDeviceCertificateDetailInfo(Guid radioUUID);


        /// <summary>
        /// Edits a field in a PCR device certificate record.
        /// </summary>
        /// <param name="radioUuid">The UUID of radio which contains this cert.</param>
        /// <param name="deviceCertUuid">The certificate UUID.</param>
        /// <param name="fieldValues">The field values to be set. Key is the field name, value is the value.</param>
        /// <param name="set">The validation set. Empty to validate all, or one or more in Server.EntityModel.ValidateEntitySet items.</param>
        /// <returns></returns>
        RadioBase EditPCRDeviceCertificate(Guid radioUuid, Guid deviceCertUuid,
            Dictionary<string, object> fieldValues, ValidateEntitySet set);
        List<APXModelFlashCodeSummary> ListApxModelFlashCodeSummary();


        void UpdateSession();

        ObservableCollection<TemplateBase> GetTemplate();

        ObservableCollection<TemplateBase> GetCompatibleTemplateSummaryList(List<Guid> radioUuidList);

        ObservableCollection<RadioOption> GetReferencedRadioList(Guid templateUuid, bool returnWorkingRadiosOnly = false);

        ObservableCollection<LanguagePack> GetPCRLanguagePackLatestByFamily(LanguagePackFamily languagePackFamily);

        /// <summary>
        /// Fills availableDevices in place rather than returning a collection. featureType 0 is the
        /// default feature type.
        /// </summary>
        void GetAvailableDevices(ObservableCollection<RadioBase> availableDevices, ObservableCollection<RadioBase> selectedDevices, Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int featureType = 0);
        void GetAvailableCMSCDevices(ObservableCollection<RadioBase> availableDevices, ObservableCollection<RadioBase> selectedDevices, Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int featureType = 0);

        ObservableCollection<RadioLicenseBase> GetRadioFeatures(string groupID, int featureType = 0);

        ObservableCollection<RadioLicenseBase> GetCMSCFeatures(string groupID, int featureType = 0);

        ObservableCollection<RadioLicenseBase> GetRadioFeatureDetailsByFeature(String groupID, int featureID, int featureType = 0);

        ObservableCollection<RadioLicenseFeatureViewBase> ListRadioFeatureSummaryByFeature(string groupID, int featureType = 0);

        ObservableCollection<RadioLicenseFeatureViewBase> ListCMSCFeatureSummaryByFeature(string groupID, int featureType = 0);

        ObservableCollection<RadioLicenseBase> GetRadioFeatureDetailsByRadio(Guid radioUuid, int featureType = 0);

        ObservableCollection<RadioLicenseRadioViewBase> ListRadioFeatureSummaryByRadio(string groupID, int featureType = 0);

        ObservableCollection<FeatureInfo> ListAppFeatures();

        List<FeatureInfo> ListAppLicenses();

        int GetAppLicenseCount();

        ObservableCollection<RadioLicenseRadioViewBase> ListRadioFeatureSummaryByCMSC(string groupID, int featureType = 0);

        bool IsRadioSupportSelectedEID(string serialNumber, Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int featureType = 0);

        object GetIPProgramSystems();

        bool CanDeleteIPProgramSystems(IList<IPProgramSystem> systems);
        ObservableCollection<IPProgramSystem> GetCompatibleIPProgramSystemList(List<Guid> radioUUIDList);

        /// <summary>
        /// Gets a list of RM Resources.
        /// </summary>
        /// <returns>A list of RM resources.</returns>
        ObservableCollection<RMResource> LoadRMResources();
        void InitBLLCache();

        void SetBllCpsMode(bool newCpsMode);

        void SetBllCpsUpgradeMode(bool newUpgradeMode);

        void LoadDataSync();

        /// <summary>
        /// commit controls whether the edit is persisted. On failure the reason is reported through
        /// error.
        /// </summary>
        RadioBase EditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName, bool commit, out string error);

        TemplateBase EditTemplateColumn(TemplateBase oldTemplate, object newValue, string editedFieldName, out string error);

        Query EditQueryColumn(Query oldQuery, object newValue, string editedFieldName, out string error);

        UIModelBase GetPackagesFromCPS(PackageType packageType);

        UIModelBase GetPackagesFromCPS(PackageType packageType, List<PackageFileInfo> packageFileInfoList);
        void TrimCodeplug(Codeplug cp);
        /// <summary>
        /// Outputs the copied identity records keyed by Guid with raw bytes, plus a radio used for
        /// validation. These feed PasteRadioIdentity.
        /// </summary>
        void CopyRadioIdentity(RadioBase radioToCopy, out List<KeyValuePair<Guid, byte[]>> copyRadioIdentityInfo, out Radio validateRadio);
        /// <summary>
        /// Returns whether the paste can proceed. Fields that cannot be pasted are listed in
        /// cannotPasteList, and the server-side records go to SubmitRadioPasteValue.
        /// </summary>
        bool PasteRadioIdentity(List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords, RadioBase radioToPaste, out List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer, out RadioBase transferredRadio, out Radio validatePasteRadio, out List<FieldPasteWarningInfo> cannotPasteList);

        /// <summary>
        /// Applies the records produced by PasteRadioIdentity to the target radio.
        /// </summary>
        RadioBase SubmitRadioPasteValue(RadioBase toPasteRadio, Radio validateRadio, List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer);

        #region Help
        /// <summary>
        /// Get help file path
        /// </summary>
        /// <param name="fieldPath">
        /// Valid field path format: 
        ///  - "Set/Field". 
        ///  - "/Field". 
        ///  - "Set". 
        ///  - null Or empty string, means no context.</param>
        /// <returns>Absolute path of the help file.</returns>
        string GetHelpFilePath(string fieldPath = null);

        /// <summary>
        /// Returns the help file path for a template.
        /// </summary>
        /// <returns>Absolute path of the help file.</returns>
        string GetHelpFilePathForTemplate();

        /// <summary>
        /// Joins path segments into the field path format accepted by GetHelpFilePath.
        /// </summary>
        string ParseFieldPath(string[] pathArray);
        #endregion

        StringCollection GetLastSelected(object item);

        void SaveLastSelectedItemSetting<T>(T selectedGroup) where T : UIModelBase;

        void SaveLastSelectedItemSetting<T>(IEnumerable<T> selectedItems) where T : UIModelBase;

        #region Migration from RM1.x /CSS

        /// <summary>
        /// Each registration should be paired with UnRegisterMigrationProgressEvent so the handler
        /// is not kept alive.
        /// </summary>
        void RegisterMigrationProgressEvent(LocalService.DbMigrationEventDelegate method);
        void UnRegisterMigrationProgressEvent(LocalService.DbMigrationEventDelegate method);


        /// <summary>
        /// List all templates list in RM, should be called by start up migration wizard
        /// </summary>
        /// <returns></returns>
        List<MigrationTemplateInfo> ListMigrationTemplateList();

        /// <summary>
        /// TELTERA Configuration & WIFI's migration status check func., should be called by start up migration wizard
        /// </summary>
        /// <returns></returns>
        MigrationTELTERAConfigurationAndWiFi GetMigrationTELTERAFusionCfgWifi();



        /// <summary>
        /// Schedule a new migration job once the OS starts,return the job ID
        /// </summary>
        /// <returns></returns>
        int ScheduleMigrationJob();

        /// <summary>
        /// Turn off the auto start migration for version indicated by rmVersion which is X.X
        /// </summary>
        /// <returns></returns>
        void TurnOffMigration(string rmVersion);


        /// <summary>
        /// Get detail statistic of clean/upgrade legacy data progress.
        /// </summary>
        /// <returns></returns>
        ClearDataProgressReport GetClearDataProgressReport();

        /// <summary>
        /// Truc, clear all legacy data and empty the target tables in database
        /// </summary>
        /// <returns></returns>
        void ClearLegacyData();

        /// <summary>
        /// Calculate the time (unit: hour) and size (unit: MB) which migration process need probably.
        /// </summary>
        /// <returns>Structure include time(unit:hour) and size(unit: MB) which Migration process need estimate.</returns>
        MigrationEstimatedData CalculateMigrationTimeAndSize();

        /// <summary>
        /// Abort the migration process and clear all data imported.
        /// </summary>
        /// <returns>The status of migration process after abort.</returns>
        MigrationStatus AbortMigration();

        /// <summary>
        /// This function is temp solution, used to call wcf system swap function
        /// </summary>
        void SwapRadioWorkingCodeplug(string serialNumber);

        /// <summary>
        /// Each registration should be paired with UnRegisterSROJobEvent.
        /// </summary>
        void RegisterSROJobEvent(LocalService.SingleRadioOperationJobEvtDelegate method);

        void UnRegisterSROJobEvent(LocalService.SingleRadioOperationJobEvtDelegate method);

        RadioBase GenerateTempRadioForSROOperation(SRODeviceItem sroDeviceItem, SROOperationMode mode);

        SelectFirmwareContext GenerateSelectFirmwareContext(IList<RadioBase> radios);

        SelectFirmwareContext GenerateSelectRecoverFirmwareContext(IList<RadioBase> radioList);

        /// <summary>
        /// Returns whether the firmware read from the radio fits the selection context.
        /// </summary>
        bool CheckFirmwareAfterReadRadio(SelectFirmwareContext selectFirmwareContext);

        void CheckDatabaseSpaceStatus();

        void UpdateJobStatus(ClientEventInfo clientEventInfo);

        void GetAzureNotificationInfo(out string connectionString, out string topicName);

        string GetLicenseServer();

        List<RmWidePermission> GetRmWidePermissions(List<string> entities, string resource, string permission);

        /// <summary>
        /// The Check* methods return nothing, so a denied check is signalled by an exception rather
        /// than by a result.
        /// </summary>
        void CheckAdminAccessPermission();

        void CheckRMClientUserAccessPermission();

        void CheckAccessForResource(string resource, string permission);

        void CheckAccessForRadioResource(string resource, string permission);

        void CheckAccessForRadioResources(List<string> resources, string permission);

        void CheckAccessForShareableSetResource(string resource, string permission);

        void CheckAccessForShareableSetResources(List<string> resources, string permission);

        void CheckAccessForConfigurationResource(string resource, string permission);

        void CheckAccessForConfigurationResources(List<string> resources, string permission);

        object GetRmWidePermissions();

        object GetRadioPermissions();

        object GetShareableSetPermissions();

        object GetConfigurationPermissions();

        void CheckWriteKeyPermission(MatrixKeyType keyType);

        #endregion
    }

    // extention for pcr
    public interface IPcrLocalService : ILocalService, IGeneralPackageLocalService
    {

        //------------------------------------------------------------------------

        /// <summary>
        /// Only for pcr upgrade
        /// </summary>
        /// <param name="templateList">list of selectd templates</param>
        /// <returns></returns>
        IEnumerable<Firmware> LoadAvailableFWPackagesForPCRUpgrade(
            IList<PCRTemplate> templateList);


        /// <summary>
        /// Overload for radios instead of templates, used for the upgrade flow.
        /// </summary>
        IEnumerable<Firmware> LoadAvailableFWPackagesForPCRUpgrade(
            IList<RadioBase> radioList);


        /// <summary>
        /// Lists firmware usable for recovering the given radios.
        /// </summary>
        IEnumerable<Firmware> LoadAvailableFWPackagesForPCRRecover(
            IList<RadioBase> radioList);

        /// <summary>
        /// list of radios selected (no duplicated r ID)
        /// groupID of Base Templates
        /// </summary>
        /// <param name="templateList"></param>
        /// <param name="firmwareID"></param>
        /// <param name="isAllowDowngrade"></param>
        /// <returns></returns>
        int GetAvailableRadioCount(List<Guid> templateList, Guid firmwareID, bool isAllowDowngrade);

        //--------

        object GetPCRKeys(MatrixKeyType keyType);

        object GetKeysPartial(MatrixKeyType keyType);

        // PCR System
        bool CanDeleteKeys(IList<KeyBase> keys);

        void RefreshRadioSystemViewForRadio(MatrixRadio validateRadio);

        void UpdateRadioSystemViewForRadio(Radio validateRadio);

        KeyBase GetDefaultKey(KeyBase key);

        #region Radio System

        /// <summary>
        /// For PCR UI editing one field of system for a radio
        /// </summary>
        /// <param name="oldSystem"></param>
        /// <param name="editedFieldName"></param>
        /// <param name="newValue"></param>
        /// <param name="fieldValues"></param>
        /// <param name="validateRadio"></param>
        /// <returns></returns>
        void PrepareRadioSystemValue(
            PCRSystem oldSystem,
            string editedFieldName,
            object newValue,
            out IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues,
            out Radio validateRadio);

        #endregion

        #region Manage System

        /// <summary>
        /// Gets the DMR3 systems.
        /// </summary>
        /// <returns></returns>
        ObservableCollection<PCRManageSystem> GetDMR3Systems();


        /// <summary>
        /// Gets the sac site selections.
        /// </summary>
        /// <param name="systemUuid">The system uuid.</param>
        /// <returns></returns>
        ObservableCollection<PCRSACSiteSelection> GetSACSiteSelections(string systemUuid);

        /// <summary>
        /// Reloads the sites by system.
        /// </summary>
        /// <param name="systemUuid">The system uuid.</param>
        /// <returns></returns>
        ObservableCollection<PCRSACSelSite> GetDMR3SitesBySystem(string systemUuid);

        ObservableCollection<PCRTGSASelSite> GetTGSASitesBySystem(string systemUuid);

        /// <summary>
        /// Gets the SAC records.
        /// </summary>
        /// <param name="systemUuid">The system uuid.</param>
        /// <returns></returns>
        ObservableCollection<PCRManageSystemSACInfo> GetPCRManageSystemSACInfos(string systemUuid);

        ObservableCollection<PCRManageSystemTGSAInfo> GetPCRManageSystemTGSAInfos(string systemUuid);

        ObservableCollection<PCRTGSASiteSelection> GetTGSASiteSelections(string systemUuid);

        /// <summary>
        /// The batch update returns whether it succeeded.
        /// </summary>
        bool UpdateSACSiteSelectionBatch(ObservableCollection<PCRSACSiteSelection> sacSiteSelections);

        bool UpdateTGSASiteSelectionBatch(ObservableCollection<PCRTGSASiteSelection> tgsaSiteSelections);

        /// <summary>
        /// Converts one edited grid cell into typed field values without applying them.
        /// </summary>
        void PrepareSACRecordValue(PCRManageSystemSACInfo oldSacRecord, string editedFieldName, object newValue, out IList<KeyValuePair<SACRecordFieldType, object>> fieldValues);
        void PrepareTGSARecordValue(PCRManageSystemTGSAInfo oldSacRecord, string editedFieldName, object newValue, out IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues);

        #endregion

        #region Validation

        /// <summary>
        /// check deviceidposition for next ID Set.
        /// </summary>
        void CheckReduplicateDeviceID(ICollectionView view, PCRSystem sys);

        #endregion

    }

    public interface IPcruiValidaionService : IValidationUiServiceBase
    {
        #region Radio

        /// <summary>
        /// For PCR UI editing one field of system for a radio
        /// </summary>
        /// <param name="oldSystem"></param>
        /// <param name="editedFieldName"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        bool ValidateWhenEditRadioSystemColumn(PCRSystem oldSystem, string editedFieldName, object newValue, out string error);

        /// <summary>
        /// Checks that ID lies in the range Min to Max. Whether the bounds are inclusive is decided
        /// by the implementation.
        /// </summary>
        bool ValidateID(string ID, int Min, int Max, out string error);

        bool ValidateRedundancyGroupId(string ID, out string error);

        bool ValidateDMR3AuthenticationKey(string sDMR3AuthenticationKey, out string error);

        bool ValidateNewIPProsystem(IPProgramSystem sys, out string error);

        #endregion
    }

    /// <summary>
    /// Validation for edits to the SAC and TGSA records of managed systems.
    /// </summary>
    public interface IPcrMamageSystemUiValidaionService : IValidationUiServiceBase
    {

        #region Manage System Validaion

        bool ValidateWhenEditSACRecordColumn(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue, out string error);
        bool ValidateWhenEditTGSARecordColumn(PCRManageSystemTGSAInfo oldSACRecord, string editedFieldName, object newValue, out string error);

        #endregion

    }

    /// <summary>
    /// Used to implement by the column validator
    /// <remarks>
    /// if an exception happened, throw them out.
    /// </remarks>
    /// </summary>
    internal interface IRadioSystemColumnValidator
    {
        /// <summary>
        /// Validates the result.
        /// </summary>
        /// <param name="error">The error, can be null</param>
        /// <returns>validate result.</returns>
        bool ValidateResult(out string error);
    }

    /// <summary>
    /// Used to implement by the model validator
    /// <remarks>
    /// if an exception happened, throw them out.
    /// </remarks>
    /// </summary>
    internal interface IRadioSystemModelValidator
    {
        /// <summary>
        /// Validates this instance.
        /// </summary>
        void Validate();
    }
}
