/*
 * Defines the WCF service contract through which the client reaches the radio management server.
 * It covers sessions, groups and radios, configuration records, batch jobs, templates, packages
 * and files, keys, features and licenses, permissions, migration and database upgrade. Each member
 * marked OperationContract becomes a request-reply message pair. Its arguments and results cross
 * the wire as serialized copies, so changing a returned list or dictionary on the client does not
 * change the server's data. Many listings come as a count call plus a paged list call that take
 * the same filters. Batch-style operations also take the Guid of the job container they belong to.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Pritatro.CommonCPS.Server.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;
using EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The management server's WCF contract as RmServerAccessor calls it (a duplex channel that
    /// SamlTokenHelper.CreateClientChannelEx builds). Each operation takes what the accessor's
    /// wrapper passes and gives what the wrapper returns. The server itself is not rebuilt.
    /// </summary>
    [ServiceContract]
    public interface IRMServer
    {
        /// <summary>
        /// A void operation that is not one-way still waits for the server's reply, so the caller
        /// learns of a server fault here too.
        /// </summary>
        [OperationContract]
        void CloseSession();

        /// <summary>
        /// The dictionary is rebuilt on the client from deserialized keys. Looking up an entry with
        /// a different RadioSummaryDTO instance therefore depends on that type's equality, not on
        /// object identity.
        /// </summary>
        [OperationContract]
        Dictionary<RadioSummaryDTO, int> UpdateLanguagePackOnRadios(List<Guid> radioUuids);

        /// <summary>
        /// Takes and returns nothing. A call that completes only shows that the channel and the
        /// server answered.
        /// </summary>
        [OperationContract]
        void Ping();

        [OperationContract]
        RadioSummaryDTO GetRadioSummary(Guid radioId);

        /// <summary>
        /// Finds the radio by its device id string, while GetRadio takes the radio's Guid. Both
        /// take the same isDeep flag.
        /// </summary>
        [OperationContract]
        Radio GetRadioByDeviceId(string deviceID, bool isDeep);

        /// <summary>
        /// Takes the same group, work mode and sub-group style arguments as ListRadioSummary. Use
        /// it to learn the total before asking for windows of rows.
        /// </summary>
        [OperationContract]
        int GetRadioCount(Guid? groupUuid, WorkMode workMode, bool includeSubGroups);

        /// <summary>
        /// Pages with startIndex and count. Example: if GetRadiosCountUsingConfig reports 120
        /// radios and count is 50, the windows start at 0, 50 and 100, and the last one holds 20
        /// rows.
        /// </summary>
        [OperationContract]
        List<RadioSummaryDTO> GetRadioListUsingConfig(Guid configUuid, int startIndex, int count);

        /// <summary>
        /// This is the total to use with GetRadioListUsingConfig. It is kept apart from the ByWrkCp
        /// count, and the two pairs should not be mixed when paging.
        /// </summary>
        [OperationContract]
        int GetRadiosCountUsingConfig(Guid configUuid);

        /// <summary>
        /// Same shape as GetRadioListUsingConfig but with its own count operation below. Page this
        /// list only against GetRadiosCountUsingConfigByWrkCp.
        /// </summary>
        [OperationContract]
        List<RadioSummaryDTO> GetRadioListUsingConfigByWrkCp(Guid configUuid, int startIndex, int count);

        [OperationContract]
        int GetRadiosCountUsingConfigByWrkCp(Guid configUuid);

        /// <summary>
        /// Takes serial numbers rather than Guids and answers with a single bool for the whole
        /// list, not one per radio.
        /// </summary>
        [OperationContract]
        bool IsFirmwareVersionModified(List<string> radioSerialNumbers);

        /// <summary>
        /// Returns the groups without paging, unlike most other listings in this contract.
        /// </summary>
        [OperationContract]
        IList<Group> ListGroups();

        /// <summary>
        /// parentGroupUuid is nullable, so a group can be added without a parent. The caller
        /// receives the created Group from the server.
        /// </summary>
        [OperationContract]
        Group AddGroup(Guid? parentGroupUuid);

        [OperationContract]
        void DeleteGroup(Guid groupUuid);

        /// <summary>
        /// Sends the whole Group but receives a byte array instead of the updated group.
        /// </summary>
        [OperationContract]
        byte[] UpdateGroup(Group group);

        /// <summary>
        /// Moves one device per call. MoveDevicesBatchOp is the same move plus a batch job
        /// container Guid.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO MoveDevice(Guid? groupUuidTo, Guid deviceUuid, ValidateEntitySet entitySet);

        /// <summary>
        /// Names one radio per call, so moving several radios is a series of calls that share one
        /// batchJobContainerUuid.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO MoveDevicesBatchOp(Guid batchJobContainerUuid, Guid? groupUuidTo, Guid radioUuid, ValidateEntitySet entitySet);

        [OperationContract]
        int GetQueryCount(Guid? querygGroupUuid);

        /// <summary>
        /// startIndex and length page the query summaries. queryGroupId is nullable like the group
        /// argument of GetQueryCount, and the two should get the same value when paging.
        /// </summary>
        [OperationContract]
        IList<QuerySummary> GetQuerySummaries(int startIndex, int length, Guid? queryGroupId);

        /// <summary>
        /// Each result pairs a record Guid with a byte-array timestamp for that record.
        /// </summary>
        [OperationContract]
        List<KeyValuePair<Guid, byte[]>> GetDBRecordsTimeStamp(List<Guid> TopRecords_Uuids);

        /// <summary>
        /// The input pairs a set type name with an int. The output pairs a set type name with a
        /// list of generated name strings.
        /// </summary>
        [OperationContract]
        IList<KeyValuePair<string, IList<string>>> GenerateDefaultSetName(IList<KeyValuePair<string, int>> setTypeList);

        [OperationContract]
        List<RecordSummary> ListRelatedRecordById(Guid setId, bool isRecursive);

        [OperationContract]
        IList<RecordSummary> ListDBRecordParentById(Guid setId, RelationType relationType);

        /// <summary>
        /// setTypesAndFieldName nests two levels: each set type name maps to field names, and each
        /// field name carries a bool. Each result pairs a record summary with its fields, windowed
        /// by startIndex and pageSize.
        /// </summary>
        [OperationContract]
        List<KeyValuePair<RecordSummary, List<Field>>> ListDBRecordFields(Guid? parentUuid, List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> setTypesAndFieldName, int startIndex, int pageSize);

        /// <summary>
        /// Takes one list of field names with flags for all the requested Guids. ListDBRecordFields
        /// instead gives field names per set type.
        /// </summary>
        [OperationContract]
        List<KeyValuePair<RecordSummary, List<Field>>> GetDBRecordFieldsByUuids(List<Guid> setUuids, IReadOnlyList<KeyValuePair<string, bool>> fieldNameList);

        [OperationContract]
        DatabaseSizeSummary GetDatabaseSizeSummary();

        [OperationContract]
        Guid? GetWorkingConfigurationId(Guid radioId);

        /// <summary>
        /// The returned DBNode is named by its full namespace, and the Guids are sent as a list
        /// together with a recursive flag.
        /// </summary>
        [OperationContract]
        Pritatro.CommonCPS.Server.EntityModel.DBNode GetDBRecords(List<Guid> uuidList, bool recursive);

        [OperationContract]
        List<RecordSummary> ListDBRecordSummaryByParentAndChildType(List<Guid> parent, string navigationFieldName, int startIndex, int pageSize);

        /// <summary>
        /// The result pairs the radio summary with the configuration summary. opGuid and the
        /// ValidateEntitySet travel with the request.
        /// </summary>
        [OperationContract]
        KeyValuePair<RadioSummaryDTO, ConfigurationViewSummary> ApplyConfigurationToRadio(Guid opGuid, Guid ConfigurationUuid, RadioInfoForApplyConfiguration radioInfo, ValidateEntitySet validateSet, bool returnConfig, bool returnRadio);

        /// <summary>
        /// The batch container Guid is required, but readWriteJobContainerUuid is nullable, so a
        /// job can be added without a read-write container.
        /// </summary>
        [OperationContract]
        ReadWriteJob AddReadWriteJob(Guid batchJobContainerUuid, Guid? readWriteJobContainerUuid, JobRequest jr, ValidateEntitySet validSet);

        [OperationContract]
        RadioSummaryDTO ApplyMVO(ApplyMVOBatchJobParameter parameter);

        [OperationContract]
        int GetCandidateMVORadioSummaryCount();

        [OperationContract]
        List<RadioSummaryDTO> ListCandidateMVORadioSummary(int startIndex, int length);

        /// <summary>
        /// Handles one CSV import request per call under a batch container and answers with the
        /// resulting radio summary.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO ImportRadioFromCSV(Guid batchJobContainerUuid, ImportRadioFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);

        [OperationContract]
        bool UpdateTELTERACodeplugForceWriteHomeset(Guid codeplugUuid, bool IsForceWriteHomeSet);

        [OperationContract]
        IList<ConfigurationViewSummary> ListConfigurationsSetAssignedTo(Guid setUuid, int pageNumber, int pageSize);

        [OperationContract]
        IList<ConfigurationViewSummary> ListConfigurationsSetsNumberReachMax(string setName, int maxNumber);

        [OperationContract]
        void ForceToSyncRadioData(Guid RadioUuid);

        /// <summary>
        /// The _CLL variant takes a host id string in addition to what EnableFeature takes, and a
        /// FeatureResponseObject instead of a FeatureRequestObject.
        /// </summary>
        [OperationContract]
        void EnableFeature_CLL(FeatureResponseObject referenceReq, string hostID, byte[] capabilityResponse);

        /// <summary>
        /// Also takes the computer name, an AID and a count, and returns a SendDeviceRequest rather
        /// than a FeatureRequestObject.
        /// </summary>
        [OperationContract]
        SendDeviceRequest CreateRadioActivationRequest_CLL(string hostID, string computerName, string AID, int count);

        [OperationContract]
        EntityModel.GenericModel.CFSUpdateResult CfsUpgradeRadio(CfsUpgradeRadioBatchJobParameter cfsUpgradeRadioBatchJobParameter);

        /// <summary>
        /// radioID (a Guid) and RadioID (a nullable int) differ only in letter case, so check which
        /// one a caller fills. RadioID, CAI and linkType can each be left null.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO Reset(Guid radioID, int? RadioID, int? CAI, string password, LinkType? linkType, ValidateEntitySet validateEntitySet);

        /// <summary>
        /// Values in fieldValues are typed as object. Each value's runtime type must be one the WCF
        /// serializer knows, or the call fails while the message is being built.
        /// </summary>
        [OperationContract]
        PCRRadioSystemSummary EditPCRRadioSystem(Guid radioUuid, Guid systemUuid, Dictionary<PCRRadioSystemFieldType, Object> fieldValues, ValidateEntitySet set);

        /// <summary>
        /// The count companion of ListPCRSystemRadioInfos, which takes the same nullable group plus
        /// startIndex and count.
        /// </summary>
        [OperationContract]
        int GetPCRSystemRadioInfosCount(Guid? groupUuid);

        [OperationContract]
        List<PCRSystemRadioInfoSummary> ListPCRSystemRadioInfos(Guid? groupUuid, int startIndex, int count);

        [OperationContract]
        int GetPCRSystemCountByRadio(Guid radioUuid);

        /// <summary>
        /// Returns the whole list for one radio with no paging. GetPCRSystemCountByRadio gives its
        /// size.
        /// </summary>
        [OperationContract]
        List<PCRRadioSystemSummary> ListPCRSystemsByRadio(Guid radioUuid);

        [OperationContract]
        int GetPCRRadioSystemsCount(Guid? groupUuid);

        /// <summary>
        /// Pages with startIndex and count against GetPCRRadioSystemsCount, which takes the same
        /// nullable group.
        /// </summary>
        [OperationContract]
        List<PCRSystemInfoSummary> ListPCRRadioSystems(Guid? groupUuid, int startIndex, int count);

        [OperationContract]
        PCRRadioSystem GetPCRRadioSystem(Guid id);

        /// <summary>
        /// Looks up PCR radio system summaries by a DMR3 system Guid rather than by a radio.
        /// </summary>
        [OperationContract]
        List<PCRRadioSystemSummary> GetPCRRadioSystemByDMR3System(Guid radioSystemUuid);

        [OperationContract]
        TELTERAPassword AddTELTERAPassword(TELTERAPassword password);

        [OperationContract]
        List<TELTERAPassword> ListTELTERAPasswords();

        /// <summary>
        /// Looks up the password by its Guid. GetTELTERAPasswordById below looks it up by a string
        /// id instead.
        /// </summary>
        [OperationContract]
        TELTERAPassword GetTELTERAPassword(Guid passwordUuid);

        [OperationContract]
        TELTERAPassword GetTELTERAPasswordById(string id);

        /// <summary>
        /// Sends the whole password object and receives nothing back, so the caller keeps its own
        /// copy as the current state.
        /// </summary>
        [OperationContract]
        void UpdateTELTERAPassword(TELTERAPassword password);

        [OperationContract]
        List<string> GetUserPermissions();

        [OperationContract]
        List<string> GetRmUserRoles();

        [OperationContract]
        void EnableJobStatistic();

        /// <summary>
        /// Takes a list of job Guids and returns a list of statistics.
        /// </summary>
        [OperationContract]
        List<JobStatistic> GetJobStatistics(List<Guid> jobUuid);

        /// <summary>
        /// The result is keyed by the requested Guids, each mapped to its options collection.
        /// </summary>
        [OperationContract]
        Dictionary<Guid, OptionsCollection> ListOptionDataById(List<Guid> uuids);

        /// <summary>
        /// Answers with an RMFile record, not with file bytes.
        /// </summary>
        [OperationContract]
        RMFile PrepareProvisioningTable(Guid radioUuid);

        /// <summary>
        /// The session-timer operations that follow are keyed by a templateID string, not by a
        /// Guid.
        /// </summary>
        [OperationContract]
        bool IsSessionOutOfTime(string templateID);

        [OperationContract]
        void RefreshSessionTimer(string templateID);

        [OperationContract]
        int GetWaitCount(string templateID);

        /// <summary>
        /// Sets the counter that GetWaitCount reads, for the same templateID.
        /// </summary>
        [OperationContract]
        void SetWaitCount(string templateID, int newValue);

        [OperationContract]
        MigrationInfo GetMigrationInfo();

        /// <summary>
        /// regionName is nullable. migrateHistoryPBAs is a separate switch sent with the same
        /// request.
        /// </summary>
        [OperationContract]
        void MigrateRadioAndCommonResource(RegionName? regionName, bool migrateHistoryPBAs);

        [OperationContract]
        MigrationTELTERAConfigurationAndWiFi GetMigrationTELTERAFusionCfgWifi();

        [OperationContract]
        List<MigrationTemplateInfo> ListMigrationTemplateList();

        /// <summary>
        /// The list holds the Guids of abandoned templates, not of the ones being kept.
        /// </summary>
        [OperationContract]
        void SaveMigrationTemplateSelections(List<Guid> abandonedTemplateUuidList);

        /// <summary>
        /// Takes one parameter object and returns the resulting Template.
        /// </summary>
        [OperationContract]
        Template MigrateTemplate(MigrateTemplateParameter parameter);

        [OperationContract]
        MigrationStatus MigrateTemplateAndApplyTemplateDone();

        [OperationContract]
        int ScheduleMigrationJob();

        /// <summary>
        /// Takes a version string as its only argument.
        /// </summary>
        [OperationContract]
        void TurnOffMigration(string rmVersion);

        /// <summary>
        /// The parameter is spelled achiveUuid, and the operation returns nothing.
        /// </summary>
        [OperationContract]
        void TransferArchiveFileById(Guid achiveUuid);

        [OperationContract]
        ClearDataProgressReport GetClearDataProgressReport();

        [OperationContract]
        void ClearLegacyData();

        /// <summary>
        /// Identifies the radio by serial number rather than by Guid.
        /// </summary>
        [OperationContract]
        void SwapRadioWorkingCodeplug(String serialNumber);

        [OperationContract]
        void UpdateMigrationStatus(MigrationStatus status);

        [OperationContract]
        MigrationEstimatedData CalculateMigrationTimeAndSize();

        /// <summary>
        /// Returns the migration status that results from the abort.
        /// </summary>
        [OperationContract]
        MigrationStatus AbortMigration();

        /// <summary>
        /// The T-to-C conversion returns a RadioConvertionResult, while the reverse conversion
        /// returns its own result type.
        /// </summary>
        [OperationContract]
        RadioConvertionResult ConvertRadioFromTModeToCMode(RadioConvertionOpJobParameter parameter);

        [OperationContract]
        ConfigurationViewSummary ImportCFGFromTemplate(ImportCFGFromTemplateOpJobParameter parameter);

        /// <summary>
        /// Reads file information for a conversion from the relationship parameter.
        /// </summary>
        [OperationContract]
        ConvertTRadioInfo GetConvertTRadioFileInfo(RadioConversionRelationshipParameter parameter);

        [OperationContract]
        ConvertRadioFromCModeToTModeResult ConvertRadioFromCModeToTMode(ConvertRadioFromCModeToTModeOpJobParameter parameter);

        /// <summary>
        /// Returns all IP program systems at once. ListIPProgramSystems below is the paged form and
        /// uses startIndex and length.
        /// </summary>
        [OperationContract]
        IList<IPProgramSystem> ListAllIPProgramSystems();

        [OperationContract]
        IList<IPProgramSystem> ListIPProgramSystems(int startIndex, int length);

        [OperationContract]
        IPProgramSystem GetIPProgramSystem(Guid sysUuid);

        /// <summary>
        /// Looks the system up by its alias string, while GetIPProgramSystem uses the Guid.
        /// </summary>
        [OperationContract]
        IPProgramSystem GetIPProgramSystemByAlias(string sysAlias);

        [OperationContract]
        int GetIPProgramSystemsCount();

        [OperationContract]
        IPProgramSystem AddIPProgramSystem(IPProgramSystem sys);

        [OperationContract]
        void UpdateIPProgramSystem(IPProgramSystem sys);

        /// <summary>
        /// Takes the whole system object rather than just its Guid, plus the batch container Guid,
        /// and answers with a bool.
        /// </summary>
        [OperationContract]
        bool DeleteIPProgramSystem(Guid batchJobContainerUuid, IPProgramSystem sys);

        /// <summary>
        /// The result pairs the radio summary with the IP program system that was applied.
        /// </summary>
        [OperationContract]
        KeyValuePair<RadioSummaryDTO, IPProgramSystem> ApplyIPProgramSystemToRadio(Guid batchOpGuid, Guid sysUuid, RadioInfoForApplyIPProgramSystem radioInfo, ValidateEntitySet validateSet);

        /// <summary>
        /// changedField is a single object whose meaning comes from fieldType. The value's runtime
        /// type must match that field type and must be serializable.
        /// </summary>
        [OperationContract]
        IPProgramSystem EditIPProgramSystem(Guid keyUuid, object changedField, IPProgramSystemFieldType fieldType, ValidateEntitySet set);

        /// <summary>
        /// Pages over the systems that match a list of radio Guids. GetMatchedIPProgramSystemCount
        /// takes the same list.
        /// </summary>
        [OperationContract]
        IList<IPProgramSystem> ListMatchedIPProgramSystems(List<Guid> radioUUIDList, int startIndex, int pageSize);

        [OperationContract]
        int GetMatchedIPProgramSystemCount(List<Guid> radioUUIDList);

        [OperationContract]
        List<DMR3System> GetAllDMR3Systems();

        /// <summary>
        /// Counts the SAC records of one system, for paging GetALLSACRecords with startIndex and
        /// length.
        /// </summary>
        [OperationContract]
        int GetALLSACRecordsCount(Guid systemUUID);

        [OperationContract]
        List<SACRecordSummary> GetALLSACRecords(Guid systemUUID, int startIndex, int length);

        /// <summary>
        /// Filters one system's SAC records by serial number. GetSACRecordsBySerial below searches
        /// without a system Guid.
        /// </summary>
        [OperationContract]
        List<SACRecordSummary> GetALLSACRecordsBySerial(Guid systemUUID, string serialNumber);

        [OperationContract]
        List<SACRecordSummary> GetSACRecordsBySerial(string radioSerial);

        /// <summary>
        /// Takes the device id as an int, unlike the string device id used by GetRadioByDeviceId.
        /// </summary>
        [OperationContract]
        List<SACRecordSummary> GetSACRecordsByDeviceID(Guid systemUUID, int deviceID);

        [OperationContract]
        List<SACSiteSelection> GetAllSACSiteSelection(Guid systemUUID);

        [OperationContract]
        SACSiteSelection GetSACSiteSelection(Guid systemUUID, Guid siteSelUuid);

        [OperationContract]
        List<DMR3Site> GetDMR3SitesBySystem(Guid systemUUID);

        /// <summary>
        /// Takes a SAC site selection Guid rather than a system Guid.
        /// </summary>
        [OperationContract]
        List<DMR3Site> GetSelDMR3Sites(Guid sacSiteSelUuid);

        [OperationContract]
        bool DeleteSACRecord(Guid batchJobContainerUuid, SACRecordSummary sacRecord);

        /// <summary>
        /// Takes a full SACRecord and returns only its summary.
        /// </summary>
        [OperationContract]
        SACRecordSummary AddSACRecord(SACRecord modifySAC);

        /// <summary>
        /// Each changed field is sent as a pair of field type and boxed value. Each value's runtime
        /// type must be serializable.
        /// </summary>
        [OperationContract]
        SACRecordSummary EditSACRecord(SACRecord sacRecord, IList<KeyValuePair<SACRecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet);

        /// <summary>
        /// The same edit as EditSACRecord plus the batch job container Guid.
        /// </summary>
        [OperationContract]
        SACRecordSummary EditSACRecordBat(Guid batchJobContainerUuid, SACRecord sacRecord, IList<KeyValuePair<SACRecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet);

        [OperationContract]
        SACRecordSummary ImportSACFromCSV(Guid batchJobContainerUuid, ImportSACFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);

        [OperationContract]
        int GetALLTGSARecordsCount(Guid systemUUID);

        /// <summary>
        /// Pages with startIndex and count against GetALLTGSARecordsCount for the same system.
        /// </summary>
        [OperationContract]
        List<TGSARecord> GetALLTGSARecords(Guid systemUUID, int startIndex, int count);

        [OperationContract]
        List<TGSARecord> GetTGSARecordsByTalkGroupID(Guid systemUuid, int talkGroupID);

        [OperationContract]
        List<TGSASiteSelection> GetAllTGSASiteSelection(Guid systemUUID);

        /// <summary>
        /// Takes and returns a list of TGSA records, so one call covers many records.
        /// </summary>
        [OperationContract]
        List<TGSARecord> DeleteTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> tgsaRecords);

        /// <summary>
        /// Adds a list of records to the system named by sysUUID and returns a list of records.
        /// </summary>
        [OperationContract]
        List<TGSARecord> AddTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> addTGSAs, Guid sysUUID);

        [OperationContract]
        TGSARecord EditTGSARecord(Guid tgsaRecordUuid, IList<KeyValuePair<TGSARecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet);

        /// <summary>
        /// The same as EditTGSARecord with the batch job container Guid added.
        /// </summary>
        [OperationContract]
        TGSARecord EditTGSARecordBat(Guid batchJobContainerUuid, Guid tgsaRecordUuid, IList<KeyValuePair<TGSARecordFieldType, object>> changedFieldValePair, ValidateEntitySet validateEntitySet);

        [OperationContract]
        TGSARecord ImportTGSAFromCSV(Guid batchJobContainerUuid, ImportTGSAFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);

        /// <summary>
        /// Sends many site selections in one call and answers with one bool for the whole batch.
        /// </summary>
        [OperationContract]
        bool EditSACSiteSelectionBatch(List<SACSiteSelection> sacSiteSelections);

        [OperationContract]
        bool EditTGSASiteSelectionBatch(List<TGSASiteSelection> tgsaSiteSelections);

        [OperationContract]
        IList<RadioManagementLicenseInfo> GetRadioManagementFeature();

        /// <summary>
        /// Returns the license as raw bytes.
        /// </summary>
        [OperationContract]
        byte[] GetLicense();

        [OperationContract]
        List<ApplicationFeatureSummary> ListApplicationFeatureSummaries();

        /// <summary>
        /// Identifies the feature by its name string and returns the updated summary.
        /// </summary>
        [OperationContract]
        ApplicationFeatureSummary UpdateApplicationFeatureComments(string featureName, string comments, ValidateEntitySet set);

        /// <summary>
        /// keyType, systemOwnerKeyId, writeProtected and askRequired are all nullable, so each can
        /// be left unset.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO QueryAndUpdateRadio(Guid batchJobContainerUuid, Guid radioUuid, int? keyType, int? systemOwnerKeyId, bool? writeProtected, bool? askRequired, ValidateEntitySet validateEntitySet);

        [OperationContract]
        List<LanguageDetailInfo> GetLPDetailInfo(Guid radioUUID);

        /// <summary>
        /// Lists the PCR device certificate details for one radio. EditPCRDeviceCertificate below
        /// edits one of them.
        /// </summary>
        [OperationContract]
        List<PCRDeviceCertificateDetailInfo> GetPCRDeviceCertificatesDetailInfo(Guid radioUUID);

        /// <summary>
        /// fieldValues is keyed by field-name strings and holds boxed values, which must be
        /// serializable types.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO EditPCRDeviceCertificate(Guid radioUuid, Guid deviceCertUuid, Dictionary<string, object> fieldValues, ValidateEntitySet set);

        [OperationContract]
        List<VADetailInfo> GetVADetailInfo(Guid radioUUID);

        /// <summary>
        /// The general, apply-TELTERA and update-TELTERA package operations share one signature, so
        /// the operation name alone decides which one runs.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO ApplyGeneralPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets);

        [OperationContract]
        RadioSummaryDTO ApplyTELTERAPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets);

        [OperationContract]
        RadioSummaryDTO UpdateTELTERAPackagesToRadio(Guid batchJobContainerUuid, Guid radioUuid, List<Guid> packageUuids, PackageType type, string packageVersion, ValidateEntitySet validateEntitySets);

        /// <summary>
        /// The DB upgrade operations that follow come in get and save pairs. Each Get returns nodes
        /// or sets, and a matching Save sends results back. This one returns an int.
        /// </summary>
        [OperationContract]
        int InitialDBUpradeProcess(DBUpgradeInfo upgradeInfo);

        /// <summary>
        /// Sends exceptCount as an int and returns a list of DBNode.
        /// </summary>
        [OperationContract]
        IList<DBNode> GetNextInitDNodes(int exceptCount);

        [OperationContract]
        void SaveDBNodeInitStructure(DBNode node);

        /// <summary>
        /// Sends one resolver request and returns a DBUpgradeSet. SaveDBResolverResult sends the
        /// resolver result back.
        /// </summary>
        [OperationContract]
        DBUpgradeSet GetNextResolvingDBNodes(DBUpgradeResolverSetRequest request);

        [OperationContract]
        void SaveDBResolverResult(DBResolverSaveData result);

        /// <summary>
        /// Asks for up to count sets of one set type by name and returns them as nodes.
        /// </summary>
        [OperationContract]
        List<DBNode> GetNextDBUpgradeFinalizingSets(string setType, int count);

        [OperationContract]
        IList<RecordSummary> SaveUpgradeFinalizeSet(BLEditSaveDataArg bllSaveData);

        [OperationContract]
        void SetCurrentDataModelVersion(DataModelVersionInfo currentDataModelVersion);

        /// <summary>
        /// reset is the only argument of this report.
        /// </summary>
        [OperationContract]
        void ReportSetMigrationInProgress(bool reset);

        [OperationContract]
        DateTime? GetSetMigrationLastUpdateTime();

        /// <summary>
        /// Returns parameter names as strings. RunDBUpgradeHandler takes the same PAC type and data
        /// model version together with a string-keyed dictionary of boxed values.
        /// </summary>
        [OperationContract]
        IList<string> GetUpgradeHandlerParameterRequest(PACType pac, DataModelVersionInfo currentDataModelVersion);

        [OperationContract]
        void RunDBUpgradeHandler(PACType pac, DataModelVersionInfo currentDataModelVersion, Dictionary<string, object> parameters);

        /// <summary>
        /// Each call carries one slice of a file: data and the number of bytes used, dataLen, at
        /// position offset, within a whole file of fileLen bytes, plus a SHA-256 hash string. For a
        /// 2,500,000-byte file sent in 1,000,000-byte slices, the offsets would be 0, 1,000,000 and
        /// 2,000,000, and the last slice has dataLen 500,000.
        /// </summary>
        [OperationContract]
        RMFile AddFileEnhancement(FileType fileType, Guid fileUuid, long offset, byte[] data, int dataLen, long fileLen, string sha256Hash);

        /// <summary>
        /// Looks the radio up by its device id string and returns the updated radio summary.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO TurnOffMNISCPIndicatior(string deviceID);

        [OperationContract]
        List<APXModelFlashCodeSummary> ListApxModelFlashCodeSummary();

        [OperationContract]
        string GetLicenseServerAddress();

        /// <summary>
        /// Filters the RM-wide permissions by a list of entity names, one resource and one
        /// permission string.
        /// </summary>
        [OperationContract]
        List<RmWidePermission> GetRmWidePermissions(List<string> entities, string resource, string permission);

        /// <summary>
        /// Like the other Check operations, this returns nothing. Its only outcomes are a normal
        /// reply or a fault.
        /// </summary>
        [OperationContract]
        void CheckAdminAccessPermission();

        [OperationContract]
        void CheckRMClientUserAccessPermission();

        [OperationContract]
        void CheckAccessForResource(string resource, string permission);

        [OperationContract]
        void CheckAccessForRadioResource(string resource, string permission);

        /// <summary>
        /// Checks many radio resources against one permission in a single call.
        /// </summary>
        [OperationContract]
        void CheckAccessForRadioResources(List<string> resources, string permission);

        [OperationContract]
        IList<RmWidePermission> ListRmWidePermissions(int startIndex, int length);

        /// <summary>
        /// Returns the count as a long, while most other counts in this contract are int.
        /// </summary>
        [OperationContract]
        long GetRmWidePermissionsCount();

        [OperationContract]
        RmWidePermission AddRmWidePermission(RmWidePermission permission);

        [OperationContract]
        bool DeleteRmWidePermission(Guid batchJobContainerUuid, RmWidePermission permission);

        /// <summary>
        /// Filters by entity names, a radio serial number and a permission string.
        /// </summary>
        [OperationContract]
        List<RadioPermission> GetRadioPermissions(List<string> entities, string serialNumber, string permission);

        [OperationContract]
        List<RadioPermission> ListRadioPermissions(int startIndex, int length);

        [OperationContract]
        long GetRadioPermissionsCount();

        [OperationContract]
        bool DeleteRadioPermission(Guid batchJobContainerUuid, RadioPermission permission);

        /// <summary>
        /// Adds a list of permissions to the radio named by radioId, under the job container, and
        /// returns a list of permissions.
        /// </summary>
        [OperationContract]
        List<RadioPermission> AddRadioPermissions(Guid jobContainerGuid, Guid radioId, List<RadioPermission> permissions);

        [OperationContract]
        void ImportRadioPermissionsFromCSV(List<RadioPermission> permissions);

        /// <summary>
        /// Unlike the Check operations, this answers with a bool instead of relying only on a
        /// fault.
        /// </summary>
        [OperationContract]
        bool HasAccessForRadioResource(List<string> entities, string resourceName, string operation);

        [OperationContract]
        void CheckAccessForShareableSetResource(string resource, string permission);

        [OperationContract]
        void CheckAccessForShareableSetResources(List<string> resources, string permission);

        [OperationContract]
        List<ShareableSetPermission> ListShareableSetPermissions(int startIndex, int length);

        [OperationContract]
        bool DeleteShareableSetPermission(Guid batchJobContainerUuid, ShareableSetPermission permission);

        [OperationContract]
        long GetShareableSetPermissionsCount();

        /// <summary>
        /// Takes the configuration resource as a Guid, while the configuration Check operations
        /// take resource strings.
        /// </summary>
        [OperationContract]
        List<ConfigurationPermission> GetConfigurationPermissions(List<string> entities, Guid resource, string permission);

        [OperationContract]
        List<ConfigurationPermission> ListConfigurationPermissions(int startIndex, int length);

        [OperationContract]
        long GetConfigurationPermissionsCount();

        [OperationContract]
        List<ConfigurationPermission> AddConfigurationPermissions(Guid jobContainerGuid, Guid configurationId, List<ConfigurationPermission> permissions);

        [OperationContract]
        bool DeleteConfigurationPermission(Guid batchJobContainerUuid, ConfigurationPermission permission);

        [OperationContract]
        List<ShareableSetPermission> AddShareableSetPermissions(Guid jobContainerGuid, Guid setId, List<ShareableSetPermission> permissions);

        /// <summary>
        /// The shareable-set and configuration CSV imports take a job container Guid.
        /// ImportRadioPermissionsFromCSV does not.
        /// </summary>
        [OperationContract]
        void ImportShareableSetPermissionsFromCSV(Guid jobContainerGuid, List<ShareableSetPermission> permissions);

        [OperationContract]
        void ImportConfigurationPermissionsFromCSV(Guid jobContainerGuid, List<ConfigurationPermission> permissions);

        [OperationContract]
        void CheckAccessForConfigurationResource(string resource, string permission);

        [OperationContract]
        void CheckAccessForConfigurationResources(List<string> resources, string permission);

        /// <summary>
        /// groupUuidTo is nullable, so a query can be moved with no target group.
        /// </summary>
        [OperationContract]
        QuerySummary MoveDataMiningQuery(Guid queryUuid, Guid? groupUuidTo, ValidateEntitySet entitySet);

        /// <summary>
        /// Each changed field is a pair of field type and boxed value. Each value's runtime type
        /// must be serializable.
        /// </summary>
        [OperationContract]
        QuerySummary EditDataMiningQuery(Guid queryID, IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues, ValidateEntitySet entitySet);

        [OperationContract]
        IList<QueryGroup> ListQueryGroups();

        /// <summary>
        /// Takes no arguments and returns the new query group.
        /// </summary>
        [OperationContract]
        QueryGroup AddQueryGroup();

        [OperationContract]
        QueryGroup GetQueryGroup(Guid queryGroupUuid);

        [OperationContract]
        QueryGroup UpdateQueryGroup(QueryGroup queryGroup);

        /// <summary>
        /// systemType is a plain int, so the caller must send the same code to ListRadiosByProfile
        /// when paging.
        /// </summary>
        [OperationContract]
        int GetRadioCountByProfile(Guid? groupUuid, string profileName, int systemType);

        /// <summary>
        /// Pages with startIndex and count against GetRadioCountByProfile, using the same group,
        /// profile name and systemType.
        /// </summary>
        [OperationContract]
        IList<APXDataProfileSummary> ListRadiosByProfile(Guid? groupUUID, string profileName, int systemType, int startIndex, int count);

        [OperationContract]
        int GetDataProfileInfoCount(Guid? groupUuid);

        [OperationContract]
        int GetProfileRadioInfoCount(Guid? groupUuid);

        /// <summary>
        /// Pages with startIndex and count against GetProfileRadioInfoCount.
        /// </summary>
        [OperationContract]
        IList<ProfileRadioInfoSummary> ListProfileRadioInfo(Guid? groupUUID, int startIndex, int count);

        [OperationContract]
        int GetProfileCountByRadio(Guid radioId);

        [OperationContract]
        IList<APXDataProfileSummary> ListProfilesByRadio(Guid radioId);

        [OperationContract]
        int GetAPXOtarProfilesInfoCount(Guid? groupUuid);

        [OperationContract]
        IList<APXOtarProfileInfoDTO> GetAPXOtarProfilesInfo(Guid? groupUUID, int startIndex, int count);

        /// <summary>
        /// The OTAR profile DTO is the filter, and the same DTO must go to
        /// GetRadiosByAPXOtarProfile when paging.
        /// </summary>
        [OperationContract]
        int GetRadiosByAPXOtarProfileCount(Guid? groupUuid, APXOtarProfileInfoDTO otarProfileDto);

        [OperationContract]
        IList<APXOtarProfileDTO> GetRadiosByAPXOtarProfile(Guid? groupUUID, APXOtarProfileInfoDTO otarProfileDto, int startIndex, int count);

        [OperationContract]
        int GetAPXOtarProfileRadioInfoCount(Guid? groupUuid);

        [OperationContract]
        IList<APXOtarProfileRadioInfoDTO> GetAPXOtarProfileRadiosInfo(Guid? groupUUID, int startIndex, int count);

        [OperationContract]
        int GetAPXOtarProfilesByRadioCount(Guid radioId);

        /// <summary>
        /// Returns the whole list for one radio. GetAPXOtarProfilesByRadioCount gives its size.
        /// </summary>
        [OperationContract]
        IList<APXOtarProfileDTO> GetAPXOtarProfilesByRadio(Guid radioId);

        [OperationContract]
        int GetAPXRadioSystemsCount(Guid? groupUuid);

        [OperationContract]
        int GetSystemRadioInfosCount(Guid? groupUuid);

        /// <summary>
        /// Pages with startIndex and count against GetSystemRadioInfosCount.
        /// </summary>
        [OperationContract]
        List<APXSystemRadioInfoSummary> ListSystemRadioInfos(Guid? groupUuid, int startIndex, int count);

        [OperationContract]
        int GetSystemCountByRadio(Guid radioUuid);

        [OperationContract]
        List<APXRadioSystemSummary> ListSystemsByRadio(Guid radioUuid);

        [OperationContract]
        Codeplug GetCodeplug(Guid codePlugID);

        /// <summary>
        /// Pages by pageNumber and pageSize, not by a row offset, so pass a page number here.
        /// isRwJob is a nullable bool, so it has three possible values.
        /// </summary>
        [OperationContract]
        List<JobContainerSummaryDTO> ListJbcSummaries(bool? isRwJob, int pageNumber, int pageSize);

        [OperationContract]
        JobContainerSummaryDTO GetLastJbcSummary(bool? isRwJob);

        [OperationContract]
        JobContainerSummaryDTO GetJbcSummary(Guid guid);

        /// <summary>
        /// Takes the same nullable isRwJob filter as ListJbcSummaries. Keep both the same when
        /// paging.
        /// </summary>
        [OperationContract]
        int GetJbcCount(bool? isRwJob);

        [OperationContract]
        int GetJobCount(Guid jbcUuid);

        /// <summary>
        /// Also pages by pageNumber and pageSize, against GetJobCount for the same container.
        /// </summary>
        [OperationContract]
        List<JobSummaryViewEntity> ListJobSummaries(Guid jbcUuid, int pageNumber, int pageSize);

        [OperationContract]
        Job GetJob(Guid jobUuid);

        [OperationContract]
        JobSummaryViewEntity GetJobSummary(Guid jobUuid);

        [OperationContract]
        JobSummaryViewEntity GetLastJobSummaryInJbc(Guid jbcUuid);

        /// <summary>
        /// Answers for a whole job container with one bool.
        /// </summary>
        [OperationContract]
        bool HasJobFailed(Guid jobContainerUuid);

        [OperationContract]
        JobSummaryViewEntity GetLastJobSummary(bool? isRwJob);

        /// <summary>
        /// Pages this device's read-write jobs with startIndex and count, against
        /// GetDeviceRWJobsCount.
        /// </summary>
        [OperationContract]
        List<ReadWriteJob> ListJobsByDeviceUuid(Guid deviceID, int startIndex, int count);

        [OperationContract]
        int GetDeviceRWJobsCount(Guid deviceUuid);

        [OperationContract]
        Template GetTemplate(Guid templateUuid, bool isDeep);

        /// <summary>
        /// Imports a template under a batch container and returns only its summary.
        /// </summary>
        [OperationContract]
        TemplateSummary ImportTemplate(Guid batchJobContainerUuid, Template temp);

        /// <summary>
        /// lpIDUpgradeTo and currentFWVersion are strings. isPortable is nullable and can be left
        /// unset.
        /// </summary>
        [OperationContract]
        Template ImportTemplateAndUpdateLP(Template temp, string lpIDUpgradeTo, string currentFWVersion, bool? isPortable);

        [OperationContract]
        IList<TemplateSummary> ListTemplateSummaries(int startIndex, int pageSize);

        [OperationContract]
        List<LanguageDetailInfo> GetTemplateLPDetailInfo(Guid TemplateUuid);

        [OperationContract]
        List<VADetailInfo> GetTemplateVADetailInfo(Guid TemplateUuid);

        [OperationContract]
        TemplateSummary GetTemplateSummary(Guid templateUuid);

        /// <summary>
        /// Takes a single template Guid. GetReferencedRadiosCount below takes a list of template
        /// Guids and two flags instead.
        /// </summary>
        [OperationContract]
        List<Radio> GetReferencedRadios(Guid templateUuid, int startIndex, int count, bool returnWorkingRadiosOnly);

        [OperationContract]
        int GetReferencedRadiosCount(List<Guid> templateUuidList, bool isWorkingOnly, bool isFilterJob);

        /// <summary>
        /// Maps each template entity summary to a radio summary, windowed by startIndex and count.
        /// </summary>
        [OperationContract]
        Dictionary<EntitySummary, RadioSummaryDTO> GetReferencedRadiosByWorkingTemplateList(List<Guid> templateUuidList, int startIndex, int count);

        [OperationContract]
        IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType, int startIndex, int count);

        /// <summary>
        /// Takes the same arguments as ListMatrixKeys but is a separate operation with its own
        /// result.
        /// </summary>
        [OperationContract]
        IList<MatrixKey> ListMatrixKeysPartial(MatrixKeyType keyType, int startIndex, int count);

        [OperationContract]
        int GetMatrixKeysCount(MatrixKeyType keyType);

        /// <summary>
        /// The argument is named for key data that holds only key ids. The server returns a
        /// PCRKeyData.
        /// </summary>
        [OperationContract]
        PCRKeyData FillPcrKeyData(PCRKeyData keyDataOnlyHasKeyId);

        [OperationContract]
        PCRKeyData GetPCRKeyIDsByConfigurationId(Guid configurationUuid);

        /// <summary>
        /// Returns nothing. Its only outcomes are a normal reply or a fault.
        /// </summary>
        [OperationContract]
        void CheckWriteKeyPermission(MatrixKeyType keyType);

        [OperationContract]
        string GenerateHostID();

        [OperationContract]
        string GetCloudEnvironmentId();

        [OperationContract]
        void EnableFeature(FeatureRequestObject referenceReq, byte[] capabilityResponse);

        /// <summary>
        /// Takes an AID and a count. The returned request object is what EnableFeature and
        /// CancelFeatureRequest take back.
        /// </summary>
        [OperationContract]
        FeatureRequestObject GenerateFeatureRequest(string AID, int count);

        [OperationContract]
        void CancelFeatureRequest(FeatureRequestObject referenceRequest);

        [OperationContract]
        FeatureRequestObject GenerateRecoverRequest();

        /// <summary>
        /// featureType is a plain int code, and the same code must go to the matching count call.
        /// </summary>
        [OperationContract]
        IList<RadioFeatureSummary> ListRadioFeatureSummary(Guid? groupUuid, int startIndex, int count, int featureType);

        [OperationContract]
        IList<RadioFeatureSummary> ListCMSCRadioFeatureSummary(Guid? groupUuid, int startIndex, int count, int featureType);

        [OperationContract]
        int GetRadioFeatureCount(Guid? groupUuid, int featureType);

        [OperationContract]
        int GetCMSCRadioFeatureCount(Guid? groupUuid, int featureType);

        /// <summary>
        /// Takes featureName as an int as well as featureType. GetRadioFeatureDetailsByFeatureCount
        /// takes the same pair.
        /// </summary>
        [OperationContract]
        List<RadioFeatureSummary> GetRadioFeatureDetailsByFeature(Guid? groupUuid, int startIndex, int count, int featureName, int featureType);

        [OperationContract]
        int GetRadioFeatureDetailsByFeatureCount(Guid? groupUuid, int featureName, int featureType);

        [OperationContract]
        IList<RadioFeatureSummary> ListRadioFeatureSummaryByFeature(Guid? groupUuid, int startIndex, int count, int featureType);

        [OperationContract]
        IList<RadioFeatureSummary> ListRadioFeatureSummaryByRadio(Guid? groupUuid, int startIndex, int count, int featureType);

        [OperationContract]
        IList<RadioFeatureSummary> ListRadioFeatureSummaryByCMSCFeature(Guid? groupUuid, int startIndex, int count, int featureType);

        /// <summary>
        /// Returns every feature detail of one radio, with no paging.
        /// </summary>
        [OperationContract]
        IList<RadioFeatureSummary> GetRadioFeatureDetailsByRadio(Guid radioUuid, int featureType);

        [OperationContract]
        int GetRadioFeatureSummaryByRadioCount(Guid? groupUuid, int featureType);

        [OperationContract]
        int GetRadioFeatureSummaryByCMSCCount(Guid? groupUuid, int featureType);

        [OperationContract]
        int GetRadioFeatureSummaryByFeatureCount(Guid? groupUuid, int featureType);

        [OperationContract]
        int GetRadioFeatureSummaryByCMSCFeatureCount(Guid? groupUuid, int featureType);

        [OperationContract]
        void UpdateRadioFeatureComments(Guid radioFeatureUuid, string comments);

        [OperationContract]
        void UpdateAppLicenseComments(string comments);

        [OperationContract]
        IList<RadioFeatureSummary> ListRadioFeatureSummaryByCMSC(Guid? groupUuid, int startIndex, int count, int featureType);

        /// <summary>
        /// The feature requests travel with two byte arrays, the target flash code and the capacity
        /// response.
        /// </summary>
        [OperationContract]
        CFSUpdateResult RecoverRadioFeatures(Guid radioId, List<RadioFeatureRequest> features, byte[] targetFlashCode, byte[] capacityResponse);

        [OperationContract]
        void RestoreRadioFeatures(Guid radioId, List<RadioFeatureRequest> features);

        /// <summary>
        /// isSubmit, the response bytes and the batch container Guid follow the feature list.
        /// RegisterLicenseToCMSC has the same parameters.
        /// </summary>
        [OperationContract]
        CFSUpdateResult RestoreLicenseToCMSC(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid);

        [OperationContract]
        int GetTemplateCount();

        [OperationContract]
        IList<TemplateSummary> ListMatchedTemplate(List<Guid> radioUUIDList, int startIndex, int count);

        [OperationContract]
        long GetMatchedTemplateCount(List<Guid> radioUUIDList);

        /// <summary>
        /// pairGroupRegion is nullable, so the count can be asked for without a region.
        /// </summary>
        [OperationContract]
        int GetPackagesCount(PackageType packageType, int? pairGroupRegion);

        [OperationContract]
        RMFile GetFile(Guid fileUuid);

        /// <summary>
        /// Sends a set of file Guids and answers with one bool for the whole set.
        /// </summary>
        [OperationContract]
        bool FilesExist(ISet<Guid> fileUuids);

        [OperationContract]
        List<ASTROFirmware> GetAstroAmpFirmwares(CloudFirmwareQueryDto query);

        [OperationContract]
        PCRPackage GetPCRPackageByNameVersion(PCRPackageRequest packageReq);

        [OperationContract]
        List<PCRLanguagePackSummary> ListPCRLanguagePackLatestByFamily(LanguagePackFamily languagePackFamily);

        [OperationContract]
        List<string> ListLanguagePackNames(LanguagePackFamily? languagePackFamily);

        [OperationContract]
        Package ImportPackage(TELTERAPackage telteraPackage);

        /// <summary>
        /// WCF needs a distinct operation name for each overload in a contract. This gives the
        /// second ImportPackage the name ImportGeneralPackage on the wire, while C# callers still
        /// call ImportPackage.
        /// </summary>
        [OperationContract(Name = "ImportGeneralPackage")]
        Package ImportPackage(Package package);

        [OperationContract]
        Package GetPackage(Guid packageUuid);

        [OperationContract]
        List<PCRPackageSummary> ListPCRUpgradeFirmwarePackages(List<ListPCRUpgradePackageFilter> filters);

        [OperationContract]
        List<PCRFirmware> GetPCRCloudFirmwares(CloudFirmwareQueryDto query);

        /// <summary>
        /// region is a plain int, while the other lookup values are strings.
        /// </summary>
        [OperationContract]
        PCRCodeplug GetCompatibleCloudPCRCodeplug(string modelNumber, string tanapaNo, int region, string codeplugVersion);

        [OperationContract]
        PCRFirmwareCodeplugPair GetCompatibleCloudPCRFirmwareCodeplugPair(Guid pcrFirmwareUuid, Guid pcrCodeplugUuid);

        /// <summary>
        /// isAllowDowngrade is sent with the template list and the firmware group.
        /// GetUpgradeMatchedMatrixRadios takes the same three for its pages.
        /// </summary>
        [OperationContract]
        int GetUpgradeMatchedMatrixRadiosCount(List<Guid> matrixTemplateUuidList, Guid pcrFWGroupUuid, bool isAllowDowngrade);

        [OperationContract]
        PCRFirmwareCodeplugPair GetMatchedPCRFirmwareCodeplugPair(Guid pairGroupUuid, string modelNo, string tanapaNo);

        /// <summary>
        /// Adds currentFwVersion to the group, model and tanapa values of the lookup above.
        /// </summary>
        [OperationContract]
        PCRFirmwareCodeplugPair GetMatchedPCRFirmwareCodeplugPair(Guid pairGroupUuid, string modelNo, string tanapaNo, string currentFwVersion);

        /// <summary>
        /// Returns a list of firmware and codeplug pairs for the given versions, model, tanapa
        /// number and int region.
        /// </summary>
        [OperationContract]
        List<PCRFirmwareCodeplugPair> FindPCRUpgradePackagesForVersion(string codeplugVersion, string firmwareVersion, string modelNumber, string tanapaNo, int region);

        [OperationContract]
        Guid SaveNewTemplateForUpgrade(Template temp);

        /// <summary>
        /// syncData is a string-keyed dictionary of boxed values, so each value must be a type the
        /// serializer knows.
        /// </summary>
        [OperationContract]
        CFSUpdateResult ApplyUpdatedTemplateToRadio(Guid radioUuid, Guid templateGuid, List<RadioFeature> featureList, byte[] response, Guid batchJobContainerUuid, ValidateEntitySet entitySet, Dictionary<string,object> syncData);

        [OperationContract]
        CFSUpdateResult RegisterLicenseToRadio(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid);

        [OperationContract]
        CFSUpdateResult RegisterLicenseToCMSC(Guid radioUuid, List<RadioFeature> featureList, bool isSubmit, byte[] response, Guid batchJobContainerUuid);

        /// <summary>
        /// Takes a host id string in addition to what RecoverRadioFeatures takes.
        /// </summary>
        [OperationContract]
        EntityModel.GenericModel.CFSUpdateResult RecoverCMSCFeatures(Guid radioId, List<RadioFeatureRequest> features, string hostID, byte[] targetFlashCode, byte[] capacityResponse);

        /// <summary>
        /// selectedSerialNumbers and featureType are sent with the filter.
        /// ListAvailableRadioForPurchase must get the same values when paging.
        /// </summary>
        [OperationContract]
        int GetAvailableRadioForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, int featureType);

        [OperationContract]
        Radio CreateTempRadioForCompare(Radio radio);

        [OperationContract]
        RadioSummaryDTO UpdateCodeplugPassword(PasswordInfo pwdInfo, ValidateEntitySet set);

        [OperationContract]
        RadioSummaryDTO AddRadio(Radio newRadio);

        /// <summary>
        /// validateSetList is a list alongside entitySummaryList, one ValidateEntitySet per entry.
        /// </summary>
        [OperationContract]
        TemplateSummary UpgradeAPXTemplateLanguagePack(Guid batchJobContainerUuid, EntitySummary templateInfo, Guid LPGuid, List<EntitySummary> entitySummaryList, List<ValidateEntitySet> validateSetList);

        [OperationContract]
        bool DeleteBatchPackage(Guid batchJobContainerUuid, EntitySummary packageUuid, ValidateEntitySet entitySetList);

        [OperationContract]
        Radio GetRadio(Guid radioId, bool isDeep);

        /// <summary>
        /// Takes the chosen language pack Guids with the same entity and validate-set lists as
        /// UpgradeAPXTemplateLanguagePack.
        /// </summary>
        [OperationContract]
        TemplateSummary SelectLanguagePacksForPCR(Guid batchJobContainerUuid, EntitySummary templateInfo, List<Guid> selectedLanguagePacks, List<EntitySummary> entitySummaryList, List<ValidateEntitySet> validateSetList);

        [OperationContract]
        void ImportTTSes(List<TTSUpload> ttses);

        [OperationContract]
        Package PackageExist(Package software);

        /// <summary>
        /// column names which PackageColumns value of the summary is being updated.
        /// </summary>
        [OperationContract]
        PackageSummary UpdatePackage(PackageSummary summary, PackageColumns column);

        [OperationContract]
        TemplateSummary EditTemplateFields(Guid templateUuid, IList<KeyValuePair<TemplateFieldType, object>> fieldValues, ValidateEntitySet entitySet);

        [OperationContract]
        TemplateSummary SaveTemplate(Template temp, ValidateEntitySet entitySet);

        [OperationContract]
        MatrixKey AddMatrixKey(MatrixKey key);

        [OperationContract]
        bool DeleteMatrixKey(Guid batchJobContainerUuid, MatrixKey key);

        /// <summary>
        /// Takes the key Guid, its type, the key itself and a list of the field types being
        /// changed.
        /// </summary>
        [OperationContract]
        MatrixKey EditKey(Guid keyUuid, MatrixKeyType keyType, MatrixKey key, List<KeyFieldType> fieldTypes, ValidateEntitySet set);

        [OperationContract]
        ConfigurationViewSummary EditConfigurationSummaries(Guid configUuid, IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues, ValidateEntitySet set);

        [OperationContract]
        RadioSummaryDTO EditRadio(Guid radioUuid, IList<KeyValuePair<DeviceFieldType, Object>> fieldValues, ValidateEntitySet set);

        /// <summary>
        /// Each transfer record pairs a Guid with int-keyed boxed values. Those values must be
        /// serializable types.
        /// </summary>
        [OperationContract]
        RadioSummaryDTO RadioIdentityTransfer(Guid radioUuid, List<KeyValuePair<Guid, IList<KeyValuePair<int, Object>>>> transferRadioIdentityRecords, ValidateEntitySet entitySet);

        /// <summary>
        /// batchJobContainerUuid is nullable here, so a template can be deleted outside a batch.
        /// The template name is sent as well.
        /// </summary>
        [OperationContract]
        bool DeleteTemplate(Guid? batchJobContainerUuid, Guid templateUuid, ValidateEntitySet set, string templateName);

        [OperationContract]
        void DeleteFile(Guid fileUuid);

        [OperationContract]
        BatchOperationJob AddBatchJob(BatchOperationJob job);

        /// <summary>
        /// Sends many jobs in one call and receives a collection back.
        /// </summary>
        [OperationContract]
        IList<BatchOperationJob> AddMultipleBatchJobs(IList<BatchOperationJob> jobCollection);

        /// <summary>
        /// Returns the stored container. Other operations take a container Guid as their
        /// batchJobContainerUuid or jobContainerGuid.
        /// </summary>
        [OperationContract]
        BatchOperationJobContainer AddBatchJobContainer(BatchOperationJobContainer job);

        [OperationContract]
        void CancelBatchJobContainerByUser(Guid batchJobContainerUuid);

        [OperationContract]
        Configuration AddConfiguration(Configuration configration);

        /// <summary>
        /// The result pairs the added configuration with the record summaries returned by the
        /// server.
        /// </summary>
        [OperationContract]
        KeyValuePair<Configuration, IList<RecordSummary>> AddDefConfiguration(Configuration configration, BLEditSaveDataArg saveData);

        /// <summary>
        /// Takes the codeplug as raw bytes along with string descriptions, and returns nothing.
        /// </summary>
        [OperationContract]
        void ConvertCodeplug(String modelNumber, string configurationName, byte[] codeplug, string flashCode, string jobDescription, string user);

        [OperationContract]
        IDictionary<string, int> GetSetCountOfSetType(List<string> setTypeList);

        /// <summary>
        /// Like GetSetCountOfSetType, but limited to one parent Guid.
        /// </summary>
        [OperationContract]
        IDictionary<string, int> GetSetCountOfSetTypeAndParentId(Guid parentId, List<string> setTypeList);

        [OperationContract]
        bool IsConfigurationReadOnly(Guid guid);

        [OperationContract]
        ConfigurationViewSummary GetConfigurationSummaryById(Guid configUuid);

        [OperationContract]
        ConfigurationViewSummary GetConfigurationSummaryByName(string configName);

        [OperationContract]
        int GetConfigurationsSetAssignedTo(Guid topSetUuid);

        [OperationContract]
        RecordSummary GetDBRecordSummaryByUuid(Guid setUuid);

        [OperationContract]
        RecordSummary GetDBRecordSummaryByTypeAndName(string setType, string setName);

        /// <summary>
        /// parentId is nullable. Paging uses startIndex and pageSize.
        /// </summary>
        [OperationContract]
        IList<RecordSummary> ListDBRecordSummaries(Guid? parentId, List<string> setTypeList, int startIndex, int pageSize);

        [OperationContract]
        Dictionary<int, int> GetUsedOptionsOfConfiguration(Guid guid);

        /// <summary>
        /// Returns, for each top-record Guid, a list of int option values, filtered by product
        /// family.
        /// </summary>
        [OperationContract]
        List<KeyValuePair<Guid, List<int>>> GetUsedOptionsOfTopRecords(List<Guid> uuids, ProductFamily productFamily);

        [OperationContract]
        IList<string> GetSystemKeyPermissions();

        [OperationContract]
        DatabaseSpaceLevel GetDatabaseSpaceLevel();
        /// <summary>
        /// Returns the radio summaries as a byte array rather than a typed list.
        /// ListRadioSummaryByIds does the same.
        /// </summary>
        [OperationContract]
        byte[] ListRadioSummary(int startIndex, int length, Guid? groupId, WorkMode workMode, bool flag);
        [OperationContract]
        byte[] ListRadioSummaryByIds(List<Guid> radioSummaryIds);
        [OperationContract]
        List<Radio> GetRadioList(IList<Guid> radioIdList, bool deepLoad);
        /// <summary>
        /// Returns the ServerInfo for the session that CloseSession later ends.
        /// </summary>
        [OperationContract]
        ServerInfo OpenSession(string clientId, RMCInfo rmcInfo, bool flag);
        [OperationContract]
        bool DeleteDataMiningQueryBatchOp(Pritatro.CommonCPS.Server.EntityModel.GenericModel.BatchOperationJobParameter.DeleteQueryBatchJobParameter deleteQueryBatchJobParameter);
        [OperationContract]
        bool DeleteDBRecordEx(DeleteRecordBatchJobParameter param);
        [OperationContract]
        RecordSummary AddDBRecord(DBNode dbNode);
        /// <summary>
        /// Takes and returns raw byte arrays named as compressed data. GetSaveConfirmResultCmp also
        /// takes one but returns a typed result.
        /// </summary>
        [OperationContract]
        byte[] ModifyDBRecordsCmp(byte[] compressedData);
        [OperationContract]
        Configuration GetConfiguration(Guid configurationUuid);
        /// <summary>
        /// The top set type is passed by name as a string.
        /// </summary>
        [OperationContract]
        DBNode GetDBNodeContainedByConfiguration(Guid ConfigurationUuid, string TopSetType);
        [OperationContract]
        ConfigurationViewSummary CopyConfiguration(CopyConfigurationBatchJobParameter copyParameter);
        [OperationContract]
        ConfigurationViewSummary ImportBatchConfiguration(ImportConfigurationBatchJobParameter param);
        [OperationContract]
        RadioSummaryDTO UpgradeRadio(UpgradeRadioBatchJobParameter param);
        [OperationContract]
        SaveConfirmResult GetSaveConfirmResultCmp(byte[] compressedData);
        [OperationContract]
        SaveHomeSetConfirmResult GetSaveHomeSetConfirmResult(Guid ChangeImpactedHomeSetUuid);
        [OperationContract]
        void AddAndApplyCompareConfigurationToRadio(Guid radioUuid, Configuration configuration, ValidateEntitySet validateSet);
        /// <summary>
        /// Sends one save request for the configuration and returns its result.
        /// </summary>
        [OperationContract]
        SaveResultForPerConfiguration SaveForPerConfiguration(SaveDataForPerConfiguration saveData);
        [OperationContract]
        LESystemLinkInfo GetPCRLESystemLinkInfo(string serialNum);
        /// <summary>
        /// The system info type is named by its full namespace. The radio is identified by serial
        /// number.
        /// </summary>
        [OperationContract]
        Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel.SystemInfo GetPCRDMR3SystemInfo(string serialNum);
        [OperationContract]
        int GetPCRRadioSystemSummariesCount(Guid? groupUuid, bool flag);
        [OperationContract]
        List<PCRRadioSystemSummary> ListPCRRadioSystemSummaries(Guid? groupUuid, int startIndex, int count, bool flag);
        [OperationContract]
        int GetPCRRadioCountBySystem(Guid? groupUuid, PCRSystemInfoSummary pcrRadioSystem, bool flag);
        /// <summary>
        /// Pages with startIndex and count against GetPCRRadioCountBySystem, using the same group,
        /// system and flag.
        /// </summary>
        [OperationContract]
        List<PCRRadioSystemSummary> ListRadiosByPCRRadioSystem(Guid? groupUuid, PCRSystemInfoSummary pcrRadioSystem, int startIndex, int count, bool flag);
        [OperationContract]
        bool DeleteTELTERAPassword(DeleteTELTERAPasswordBatchJobParameter param);
        [OperationContract]
        SaveAsResult SaveSetAs(SaveAsArgs saveAsArgs);
        [OperationContract]
        Radio MigrateTemplateDataToRadio(MigrateTemplateDataToRadioParameter parameter);
        [OperationContract]
        RadioSummaryDTO UpgradeRadioCodeplugVersion(UpgradeCodeplugVersionBatchJobParameter para);
        [OperationContract]
        void LoadDataSync();
        /// <summary>
        /// In WCF the out parameters come back inside the reply message, so both strings are filled
        /// once the call returns.
        /// </summary>
        [OperationContract]
        void GetAzureNotificationInfo(out string connectionString, out string topic);
        /// <summary>
        /// Each input key maps to a pair of string and int. Each output pairs a string with a list
        /// of generated names.
        /// </summary>
        [OperationContract]
        List<KeyValuePair<string, List<string>>> GenerateDefaultEntityName(Dictionary<string, KeyValuePair<string, int>> consumer);
        [OperationContract]
        QuerySummary GetDataMiningQuery(Guid queryUuid);
        /// <summary>
        /// Runs the query and returns only matching Guids, not records.
        /// </summary>
        [OperationContract]
        List<Guid> DataMiningQuery(QuerySummary query);
        [OperationContract]
        void DeleteQueryGroup(QueryGroup queryGroup, bool flag);
        [OperationContract]
        int GetAPXDataProfilesCount(Guid? groupUuid, bool flag);
        /// <summary>
        /// Pages with startIndex and count against GetAPXDataProfilesCount, using the same group
        /// and flag.
        /// </summary>
        [OperationContract]
        IList<APXDataProfileSummary> ListAPXDataProfiles(Guid? groupUUID, int startIndex, int count, bool flag);
        [OperationContract]
        QuerySummary MoveQueriesBatchOp(MoveQuerysBatchJobParameter moveRequest);
        [OperationContract]
        IList<DataProfileInfo> ListDataProfileInfo(Guid? groupUUID, int startIndex, int count);
        [OperationContract]
        int GetAPXOtarProfilesCount(Guid? groupUuid, bool flag);
        /// <summary>
        /// Pages against GetAPXOtarProfilesCount, using the same group and flag.
        /// </summary>
        [OperationContract]
        IList<APXOtarProfileDTO> GetAPXOtarProfiles(Guid? groupUUID, int startIndex, int count, bool flag);
        [OperationContract]
        int GetAPXRadioSystemSummariesCount(Guid? groupUuid, bool flag);
        [OperationContract]
        IList<APXRadioSystemSummary> ListAPXRadioSystemSummaries(Guid? groupUUID, int startIndex, int count, bool flag);
        [OperationContract]
        IList<APXSystemInfoSummary> ListAPXRadioSystems(Guid? groupUUID, int startIndex, int count);
        [OperationContract]
        int GetRadioCountBySystem(Guid? groupUuid, APXSystemInfoSummary apxRadioSystem, bool flag);
        /// <summary>
        /// Pages against GetRadioCountBySystem, using the same group, system summary and flag.
        /// </summary>
        [OperationContract]
        List<APXRadioSystemSummary> ListRadiosByAPXRadioSystem(Guid? groupUuid, APXSystemInfoSummary apxRadioSystem, int startIndex, int count, bool flag);
        [OperationContract]
        QuerySummary AddDataMiningQuery(QuerySummary queryRawData);
        /// <summary>
        /// queryUuid is nullable, so a name can be checked before the query has an id.
        /// </summary>
        [OperationContract]
        bool IsDataMiningNameDuplicate(string querySummaryName, Guid? queryUuid);
        [OperationContract]
        void DeleteJobContainer(DeleteJobContainerBatchJobParameter para);
        [OperationContract]
        bool TemplateExist(string templateName);
        /// <summary>
        /// The result is keyed by identifier string, limited to one key type.
        /// </summary>
        [OperationContract]
        Dictionary<string, MatrixKey> GetMatrixKeysByIdentifiers(List<string> identifiers, MatrixKeyType keyType);
        /// <summary>
        /// Returns a row index for one license under the given search and order options. Counting
        /// from zero, index 137 with pages of 50 rows lies in the window that starts at startIndex
        /// 100.
        /// </summary>
        [OperationContract]
        int GetRadioFeatureSummaryRowIndex(Guid? groupUUID, Guid RadioLicenseUuid, string searchString, List<OrderByOption> orderByOptions);
        [OperationContract]
        int GetAPXDataProfileCount(Guid? groupUUID, string searchString);
        /// <summary>
        /// region is nullable. searchString filters the package summaries, which are windowed by
        /// startIndex and length.
        /// </summary>
        [OperationContract]
        List<PackageSummary> ListPackageSummary(int startIndex, int length, PackageType type, int? region, string searchString);
        /// <summary>
        /// index and pageSize pick which part of the file's content comes back as bytes.
        /// </summary>
        [OperationContract]
        byte[] GetFileContentEnhancement(RMFile rmfile, int index, int pageSize);
        /// <summary>
        /// Each template entity summary maps to a matrix radio summary, windowed by startIndex and
        /// count. GetUpgradeMatchedMatrixRadiosCount takes the same template list, group and
        /// downgrade flag.
        /// </summary>
        [OperationContract]
        Dictionary<EntitySummary, Pritatro.CommonCPS.Server.EntityModel.MatrixRadioSummaryDTO> GetUpgradeMatchedMatrixRadios(List<Guid> matrixTemplateUuidList, Guid PCRFirmwareCodeplugGroupUuid, bool isAllowDowngrade, int startIndex, int count);
        [OperationContract]
        List<RadioSummaryDTO> ListAvailableRadioForPurchase(Guid? groupUUID, RadioFeatureFilter filter, int startIndex, int count, List<string> selectedSerialNumbers, int featureType);
        /// <summary>
        /// Returns serial-number strings matching the filter and text, not summaries.
        /// </summary>
        [OperationContract]
        List<string> ListFeatureMatchedRadios(Guid? groupUUID, RadioFeatureFilter filter, string text, List<string> selectedSerialNumbers);
        [OperationContract]
        List<RadioSummaryDTO> ListAvailableCMSCForPurchase(Guid? groupUUID, RadioFeatureFilter filter, int startIndex, int count, List<string> selectedSerialNumbers, int featureType);
        [OperationContract]
        int GetAvailableCMSCForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, int featureType);
        /// <summary>
        /// The result pairs the radio summary with the applied template summary.
        /// </summary>
        [OperationContract]
        KeyValuePair<RadioSummaryDTO, TemplateSummary> ApplyTemplateToRadio(ApplyTemplateBatchJobParameter applyTemplateBatchJobParameter);
        [OperationContract]
        RadioSummaryDTO CancelJob(CancelJobBatchJobParameter para);
        [OperationContract]
        RadioSummaryDTO CompleteJob(CompleteJobBatchJobParameter para);
        [OperationContract]
        List<Radio> GetRadiosForOtarProfileValidation(IList<Guid> radioIdList);
        [OperationContract]
        PackageSummary ImportBatchPackage(ImportPackageBatchJobParameter para);
        [OperationContract]
        PackageSummary ImportBatchAstroFirmware(ImportPackageBatchJobParameter para);
        [OperationContract]
        bool DeleteRadio(DeleteRadioBatchJobParameter para);
        [OperationContract]
        RadioSummaryDTO DiscardCodeplugAndRadioFeatureChanges(DiscardCPRFChangesBatchJobParameter para);
        [OperationContract]
        RadioSummaryDTO DiscardCodeplugChanges(DiscardCPChangesBatchJobParameter para);
        [OperationContract]
        RadioSummaryDTO ImportBatchRadio(ImportRadioBatchJobParameter para);
        /// <summary>
        /// DeleteConfigurationInJob and DeleteConfiguration take the same parameter type, so the
        /// operation name alone decides which one runs.
        /// </summary>
        [OperationContract]
        bool DeleteConfigurationInJob(DeleteConfigurationBatchJobParameter para);
        [OperationContract]
        bool DeleteConfiguration(DeleteConfigurationBatchJobParameter para);
        /// <summary>
        /// Looks templates up by a list of names and a flag.
        /// </summary>
        [OperationContract]
        List<Template> ListTemplateByName(List<string> templateNameList, bool flag);
        [OperationContract]
        IList<ConfigurationViewSummary> ListConfigurations(int pageNumber, int pageSize, ProductFamily productFamily);
        /// <summary>
        /// fm is nullable, so the family filter can be left unset. GetMatchedConfigurationCount
        /// takes the same two filters.
        /// </summary>
        [OperationContract]
        IList<ConfigurationViewSummary> ListMatchedConfigurations(ProductFamily? fm, FilterParameter_OfListCompatibleConfiguration filterParameter, int startIndex, int pageSize);
        [OperationContract]
        int GetMatchedConfigurationCount(ProductFamily? fm, FilterParameter_OfListCompatibleConfiguration filterParameter);
        /// <summary>
        /// The edit operations at the end of the contract each take a dictionary from a field-type
        /// enum to boxed values, so each value must be a serializable type.
        /// </summary>
        [OperationContract]
        APXDataProfileSummary EditAPXRadioProfile(Guid radioUuid, Guid profileUuid, Dictionary<ProfileFieldType, Object> fieldValues, ValidateEntitySet set);
        [OperationContract]
        APXRadioSystemSummary EditAPXRadioSystem(Guid radioUuid, Guid systemUuid, Dictionary<RadioSystemFieldType, Object> fieldValues, ValidateEntitySet set);
        [OperationContract]
        APXOtarProfileDTO EditAPXOtarProfiles(Guid radioUuid, Guid otarUuid, Dictionary<OtarFieldType, Object> fieldValues, ValidateEntitySet set);
    }
}
