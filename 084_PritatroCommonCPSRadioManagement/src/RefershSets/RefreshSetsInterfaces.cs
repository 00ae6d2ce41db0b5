namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets
{
    using System;
    using System.Collections.Generic;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    /// <summary>
    /// Refreshes, in teleport mode, the sets that an embedded record set refers to.
    /// </summary>
    internal interface IRefreshSetInSetMode
    {
        string ReferenceRecordSetType { get; set; }

        void Invoke(IRecSet embeddedRecSet, string refFieldName);
    }

    /// <summary>
    /// Writes the referred sites' values into the embedded records.
    /// </summary>
    internal interface IRefreshEmbeddedRecords
    {
        void Invoke(Dictionary<Guid, IRecord> embeddedRecordDictionary, IList<Set> referSitesSets);
    }

    /// <summary>
    /// What the refresh needs from the server.
    /// </summary>
    internal interface IServerAssist
    {
        IList<Set> FetchReferSitesSets(List<Guid> setUuids, string setType);

        void QueryChannelPlanNameAndTypeFromServer(Guid channelPlanListGuid, out string channelPlanName, out string channelPlanType);
    }

    /// <summary>
    /// What the refresh needs from the configuration editor's models.
    /// </summary>
    public interface IHandlerTrigger
    {
        List<KeyValuePair<string, bool>> GetPreloadFields(string setType);

        void InitTelePortPreloadFieldsBuilder(Set set, List<Field> preloadDBFieldList = null, List<KeyValuePair<string, bool>> preloadfieldNameList = null);

        string GetDbNodeWrapperFieldBlValue(Set site, string fieldName);

        Guid GetSetId(Set site);

        string GetSetAlias(Set site);

        bool GetIsSetPreloadFieldsBuilder(Set site);

        Set GetUiModel(RecordSummary item);

        /// <summary>
        /// The value of the first field of that name below a node read from the server.
        /// </summary>
        string GetValueFromDbNodeChildren(DBNode dbNode, string fieldName);
    }
}
