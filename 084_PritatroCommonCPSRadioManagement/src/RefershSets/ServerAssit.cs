/*
 * Fetches referenced sets and channel plan data from the server for the refresh classes.
 * FetchReferSitesSets asks HandlerTrigger for the preload fields of the set type. With none, it
 * loads set summaries. Otherwise it loads only those fields per record and attaches them as a
 * preload builder to UI models that lack one. QueryChannelPlanNameAndTypeFromServer reads the
 * alias and band type of a channel plan list record.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    internal class ServerAssit : IServerAssist
    {
        private readonly IServerAccessor _serverAccessor;

        private readonly IHandlerTrigger _handlerTrigger;

        /// <summary>
        /// Defaults to the shared server accessor and a new HandlerTrigger when none are injected.
        /// </summary>
        public ServerAssit(IServerAccessor serverAccessor = null, IHandlerTrigger handlerTrigger = null)
        {
            _serverAccessor = serverAccessor ?? ServerAccessor.GetInstance(true, false);
            _handlerTrigger = handlerTrigger ?? new HandlerTrigger();
        }

        public IList<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set> FetchReferSitesSets(List<Guid> setUuids, string setType)
        {
            var referSitesSets = new List<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set>();
            // Missing ids or a missing set type return an empty list, never null.
            if (setUuids == null || !setUuids.Any() || string.IsNullOrEmpty(setType))
            {
                return referSitesSets;
            }

            var preloadFields = _handlerTrigger.GetPreloadFields(setType);
            // A null or empty preload list selects the summary path.
            if (preloadFields == null || !preloadFields.Any())
            {
                GetSetSummaries(setUuids, referSitesSets);
            }
            else
            {
                GetDBRecordsFieldsByUuids(setUuids, preloadFields, referSitesSets);
            }

            return referSitesSets;
        }

        private void GetSetSummaries(List<Guid> setUuids, List<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set> referSitesSets)
        {
            // A null result from the server leaves the list empty.
            var siteSummaries = _serverAccessor.GetSetSummaries(setUuids);

            if (siteSummaries == null)
            {
                return;
            }

            foreach (var siteSummary in siteSummaries)
            {
                var siteUiModel = _handlerTrigger.GetUiModel(siteSummary);

                referSitesSets.Add(siteUiModel);
            }
        }

        private void GetDBRecordsFieldsByUuids(List<Guid> setUuids, IReadOnlyList<KeyValuePair<string, bool>> fieldNameList, List<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set> referSitesSets)
        {
            var siteDbs = _serverAccessor.GetDBRecordsFieldsByUuids(setUuids, fieldNameList);

            if (siteDbs == null)
            {
                return;
            }

            foreach (var siteDb in siteDbs)
            {
                var siteUiModel = _handlerTrigger.GetUiModel(siteDb.Key);
                // A model that already has a preload fields builder keeps it; only models without
                // one are initialized from the fetched field values.
                if (!_handlerTrigger.GetIsSetPreloadFieldsBuilder(siteUiModel))
                {
                    _handlerTrigger.InitTelePortPreloadFieldsBuilder(siteUiModel, siteDb.Value);
                }

                referSitesSets.Add(siteUiModel);
            }
        }

        public void QueryChannelPlanNameAndTypeFromServer(Guid channelPlanListGuid, out string channelPlanName, out string channelPlanType)
        {
            var channelPlanListDb = _serverAccessor.GetDBRecord(channelPlanListGuid, true);

            const string FLXCHANPLANLISTDLH_LIST_ALIAS = "FLXCHANPLANLISTDLH_LIST_ALIAS";
            // Both values are read from the children of the same fetched record, by field name.
            channelPlanName = _handlerTrigger.GetValueFromDbNodeChildren(channelPlanListDb, FLXCHANPLANLISTDLH_LIST_ALIAS);

            const string DMR3_CHAN_PLAN_BANDTYPE = "DMR3_CHAN_PLAN_BANDTYPE";
            channelPlanType = _handlerTrigger.GetValueFromDbNodeChildren(channelPlanListDb, DMR3_CHAN_PLAN_BANDTYPE);
        }
    }
}
