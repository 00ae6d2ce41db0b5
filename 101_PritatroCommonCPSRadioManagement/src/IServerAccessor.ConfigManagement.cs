/*
 * Adds to the partial IServerAccessor contract the calls that read and write sets and database
 * records by Guid, count sets by type name, page through configurations and copy sets. It holds no
 * state or code, and an implementer provides this part and the other IServerAccessor parts as one
 * interface. Some reads come in pairs for paging: ListConfigurationsSetAssignedTo returns one
 * page, and GetConfigurationsSetAssignedToCount returns the total for the same top set.
 * GetSaveConfirmResult, ModifyDBRecords, CopySet and AddConfiguration all take a
 * BLEditSaveDataArg, so the same edit payload can be passed to each.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;
using EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The members the configuration editor (ConfigManagement) calls: set and record reads and
    /// writes, configuration summaries, set copies and save confirmations.
    /// </summary>
    public partial interface IServerAccessor
    {
        IDictionary<string, int> GetSetCount(List<string> setTypeList);
        /// <summary>
        /// Returns the same string-to-count map as the overload above, with a parent Guid added to
        /// the query.
        /// </summary>
        IDictionary<string, int> GetSetCount(List<string> setTypeList, Guid parentId);
        /// <summary>
        /// Each pair in fieldNameList holds a field name and a flag, and the result pairs the
        /// record summary with its fields.
        /// </summary>
        KeyValuePair<RecordSummary, List<Field>> GetDBRecordFieldsByUuid(Guid setUuid, IReadOnlyList<KeyValuePair<string, bool>> fieldNameList);
        /// <summary>
        /// Takes set types with their field-name lists, plus a startIndex and pageSize window;
        /// parentUuid is nullable, so a call without a parent still fits the contract.
        /// </summary>
        List<KeyValuePair<RecordSummary, List<Field>>> ListDBRecordFields(Guid? parentUuid, List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> setTypesAndFieldName, int startIndex, int pageSize);
        IList<RecordSummary> ModifyDBRecords(BLEditSaveDataArg saveData);
        /// <summary>
        /// isRecursive defaults to true, so a call that leaves it out asks for the recursive form.
        /// </summary>
        List<RecordSummary> ListRelatedSetById(Guid setId, bool isRecursive = true);
        IList<RadioSummaryDTO> ListRadioSummaryByIds(List<Guid> radioSummaryIds);
        RecordSummary GetParantSetSummary(Guid setUuid);
        IList<ConfigurationViewSummary> GetConfigurations(int pageNumber, int pageSize);
        /// <summary>
        /// generateForPreSharedKeys defaults to false; each input pair holds a set type string and
        /// a count, and each output pair holds a string and a list of names.
        /// </summary>
        IList<KeyValuePair<string, IList<string>>> GenerateDefaultSetName(IList<KeyValuePair<string, int>> setTypeList, bool generateForPreSharedKeys = false);
        SaveResultForPerConfiguration SaveForPerConfiguration(SaveDataForPerConfiguration saveData);
        Dictionary<Guid, OptionsCollection> ListOptionDataById(List<Guid> uuids);
        IList<ConfigurationViewSummary> ListConfigurationsSetAssignedTo(Guid topSetUuid, int startIndex, int pageSize);
        bool IsConfiguationReadOnly(Guid guid);
        /// <summary>
        /// The result is a nullable Guid, so callers must handle the case where no value comes
        /// back.
        /// </summary>
        Guid? GetWorkingConfigurationId(Guid radioId);
        List<KeyValuePair<Guid, List<int>>> GetUsedOptionsOfTopRecords(List<Guid> uuids, ProductFamily productFamily);
        RecordSummary GetTopSetSummary(string topSetType, Guid setUuid);
        string GetSetInfo(string setType);
        SaveConfirmResult GetSaveConfirmResult(BLEditSaveDataArg saveData);
        IList<RecordSummary> GetReferingSetSummaries(Guid setId, RelationType relationType);
        List<PCRRadioSystemSummary> GetPCRRadioSystemByDMR3System(Guid radioSystemUuid);
        List<KeyValuePair<Guid, byte[]>> GetDBRecordsTimeStamp(List<Guid> TopRecords_Uuids);
        Pritatro.CommonCPS.Server.EntityModel.DBNode GetDBRecords(List<Guid> uuidList, bool recursive);
        RecordSummary GetDBRecordSummaryListByParentAndChildFieldName(Guid parent, string navigationFieldName);
        int GetConfigurationsSetAssignedToCount(Guid topSetUuid);
        Radio CreateTempRadioForCompare(Radio radio);
        /// <summary>
        /// forceCopyTypes is optional and defaults to null, so callers with no type names to force
        /// can leave it out.
        /// </summary>
        SaveAsResult CopySet(Guid setUuid, CopySetOptions option, IList<KeyValuePair<ProductFamily, int>> maxNumberList, BLEditSaveDataArg saveData, bool isNeedSync, RecordSummary currentConfig, string newSetName, HashSet<string> forceCopyTypes = null);
        KeyValuePair<Configuration, IList<RecordSummary>> AddConfiguration(Configuration configration, BLEditSaveDataArg saveData);

        /// <summary>
        /// The configuration open in the editor that was loaded from a radio (the desktop program).
        /// </summary>
        UIModels.Configuration LoadConfiguration();
    }
}
