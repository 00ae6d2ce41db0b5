// The configuration editor's server operations that no file holds a local version of: like the
// ones in CpsAccessor.Server.cs, each fails with NotSupportedException.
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
    public partial class CpsAccessor
    {
        /// <summary>
        /// These are explicit interface implementations, so they can only be called through an
        /// IServerAccessor reference; a call on a variable typed CpsAccessor does not compile. Each
        /// expression body throws before it reads any argument, so a null or empty setTypeList gets
        /// the same exception as a filled one.
        /// </summary>
        IDictionary<string, int> IServerAccessor.GetSetCount(List<string> setTypeList) => throw NotSupported();
        /// <summary>
        /// The overload with parentId refuses just as the one above does, so a caller cannot fall
        /// back from one overload to the other.
        /// </summary>
        IDictionary<string, int> IServerAccessor.GetSetCount(List<string> setTypeList, Guid parentId) => throw NotSupported();
        KeyValuePair<RecordSummary, List<Field>> IServerAccessor.GetDBRecordFieldsByUuid(Guid setUuid, IReadOnlyList<KeyValuePair<string, bool>> fieldNameList) => throw NotSupported();
        /// <summary>
        /// startIndex and pageSize are never looked at. A paging loop built on this call stops on
        /// its first request with the exception, not with an empty page that would end the loop
        /// normally.
        /// </summary>
        List<KeyValuePair<RecordSummary, List<Field>>> IServerAccessor.ListDBRecordFields(Guid? parentUuid, List<KeyValuePair<string, List<KeyValuePair<string, bool>>>> setTypesAndFieldName, int startIndex, int pageSize) => throw NotSupported();
        /// <summary>
        /// Nothing in saveData is read or applied before the throw, so a caller that catches the
        /// exception has no partly saved records to undo.
        /// </summary>
        IList<RecordSummary> IServerAccessor.ModifyDBRecords(BLEditSaveDataArg saveData) => throw NotSupported();
        IList<RadioSummaryDTO> IServerAccessor.ListRadioSummaryByIds(List<Guid> radioSummaryIds) => throw NotSupported();
        RecordSummary IServerAccessor.GetParantSetSummary(Guid setUuid) => throw NotSupported();
        SaveResultForPerConfiguration IServerAccessor.SaveForPerConfiguration(SaveDataForPerConfiguration saveData) => throw NotSupported();
        Dictionary<Guid, OptionsCollection> IServerAccessor.ListOptionDataById(List<Guid> uuids) => throw NotSupported();
        IList<ConfigurationViewSummary> IServerAccessor.ListConfigurationsSetAssignedTo(Guid topSetUuid, int startIndex, int pageSize) => throw NotSupported();
        /// <summary>
        /// The nullable return never carries null here. A caller that reads null as no working
        /// configuration must also catch the exception.
        /// </summary>
        Guid? IServerAccessor.GetWorkingConfigurationId(Guid radioId) => throw NotSupported();
        List<KeyValuePair<Guid, List<int>>> IServerAccessor.GetUsedOptionsOfTopRecords(List<Guid> uuids, ProductFamily productFamily) => throw NotSupported();
        RecordSummary IServerAccessor.GetTopSetSummary(string topSetType, Guid setUuid) => throw NotSupported();
        string IServerAccessor.GetSetInfo(string setType) => throw NotSupported();
        SaveConfirmResult IServerAccessor.GetSaveConfirmResult(BLEditSaveDataArg saveData) => throw NotSupported();
        IList<RecordSummary> IServerAccessor.GetReferingSetSummaries(Guid setId, RelationType relationType) => throw NotSupported();
        List<PCRRadioSystemSummary> IServerAccessor.GetPCRRadioSystemByDMR3System(Guid radioSystemUuid) => throw NotSupported();
        List<KeyValuePair<Guid, byte[]>> IServerAccessor.GetDBRecordsTimeStamp(List<Guid> TopRecords_Uuids) => throw NotSupported();
        /// <summary>
        /// The return type is written with its full namespace, so it names the Server.EntityModel
        /// DBNode no matter what the using directives above bring in.
        /// </summary>
        Pritatro.CommonCPS.Server.EntityModel.DBNode IServerAccessor.GetDBRecords(List<Guid> uuidList, bool recursive) => throw NotSupported();
        RecordSummary IServerAccessor.GetDBRecordSummaryListByParentAndChildFieldName(Guid parent, string navigationFieldName) => throw NotSupported();
        int IServerAccessor.GetConfigurationsSetAssignedToCount(Guid topSetUuid) => throw NotSupported();
        Radio IServerAccessor.CreateTempRadioForCompare(Radio radio) => throw NotSupported();
        /// <summary>
        /// None of saveData, option, newSetName, forceCopyTypes or isNeedSync is read before the
        /// throw, so no copy of the set is made and no SaveAsResult comes back.
        /// </summary>
        SaveAsResult IServerAccessor.CopySet(Guid setUuid, CopySetOptions option, IList<KeyValuePair<ProductFamily, int>> maxNumberList, BLEditSaveDataArg saveData, bool isNeedSync, RecordSummary currentConfig, string newSetName, HashSet<string> forceCopyTypes) => throw NotSupported();
        /// <summary>
        /// configration and saveData are not read, so no configuration is added and no record
        /// summaries are returned.
        /// </summary>
        KeyValuePair<Configuration, IList<RecordSummary>> IServerAccessor.AddConfiguration(Configuration configration, BLEditSaveDataArg saveData) => throw NotSupported();
    }
}
