/*
 * Copies current site data from referenced sets into the embedded records that point at them. For
 * each referenced site, Invoke looks up the site's set id in a dictionary of embedded records
 * keyed by Guid. On a match it writes the site alias into DSS_SITENAME and the site id into
 * DSS_SITEID. For RF sites it also writes the channel plan name and band, queried from the server,
 * into DSS_CPLANNAME and DSS_CPLANBAND. The collaborators default to ServerAssit and
 * HandlerTrigger when none are injected.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets
{
    using System;
    using System.Collections.Generic;

    using BL.Core.Interface;

    using global::RMCBLL.Interfaces;

    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    internal class RefreshEmbeddedRecords : IRefreshEmbeddedRecords
    {
        /// <summary>
        /// Field value meaning that no channel plan list is assigned to the site.
        /// </summary>
        private const string None = "NONE";

        private readonly IServerAssist _serverAssist;

        private readonly IHandlerTrigger _handlerTrigger;

        public RefreshEmbeddedRecords(
            IServerAssist serverAssist = null,
            IHandlerTrigger handlerTrigger = null)
        {
            _serverAssist = serverAssist ?? new ServerAssit();
            _handlerTrigger = handlerTrigger ?? new HandlerTrigger();
        }

        public void Invoke(Dictionary<Guid, IRecord> embeddedRecordDictionary, IList<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set> referSitesSets)
        {
            // Either input being null makes the call a no-op.
            if (embeddedRecordDictionary == null || referSitesSets == null)
            {
                return;
            }

            foreach (var site in referSitesSets)
            {
                var setId = _handlerTrigger.GetSetId(site);
                // Referenced sites that have no embedded record are skipped.
                if (!embeddedRecordDictionary.TryGetValue(setId, out var embeddedRecord))
                {
                    continue;
                }

                ((embeddedRecord as INodeSet)["DSS_SITENAME"] as IStrField).Value = _handlerTrigger.GetSetAlias(site);

                UpdateSiteId(site, embeddedRecord);

                UpdateCahnnelPlanNameAndType(site, embeddedRecord);
            }
        }

        private void UpdateSiteId(Set site, IRecord embeddedRecord)
        {
            // The site id is written only when the site's value parses as an invariant integer,
            // the embedded field is an integer field, and the value differs from the current one.
            // Equal values cause no write.
            if (int.TryParse(_handlerTrigger.GetDbNodeWrapperFieldBlValue(site, "SLIST_SITEID"), global::System.Globalization.NumberStyles.Integer, global::System.Globalization.NumberFormatInfo.InvariantInfo, out var siteId) && ((embeddedRecord as INodeSet)["DSS_SITEID"] is IIntegerField embIntField) && siteId != embIntField.Value)
            {
                embIntField.Value = siteId;
            }
        }

        private void UpdateCahnnelPlanNameAndType(Set site, IRecord embeddedRecord)
        {
            var channelPlanListGuidString = _handlerTrigger.GetDbNodeWrapperFieldBlValue(site, "DMR3_CHAN_PLAN_LIST");
            var isRfSite = global::TALVINOR.RadioFeatures.Consts.SLIST_TYPE_Lov.RFSITE.Key
                .Equals(_handlerTrigger.GetDbNodeWrapperFieldBlValue(site, "SLIST_TYPE"), StringComparison.Ordinal);
            // Non-RF sites and sites with a NONE channel plan never reach the server query.
            if (!isRfSite
                || None.Equals(channelPlanListGuidString, StringComparison.Ordinal))
            {
                return;
            }

            // The list value must be in Guid format at this point, because new Guid throws on
            // other strings.
            _serverAssist.QueryChannelPlanNameAndTypeFromServer(new Guid(channelPlanListGuidString), out var channelPlanNameStr, out var channelPlanTypeStr);

            // An empty or null name from the server leaves the embedded field unchanged, as does a
            // name equal to the current value.
            if (((embeddedRecord as INodeSet)["DSS_CPLANNAME"] is IStrField embChanPlanNameField) && !string.IsNullOrEmpty(channelPlanNameStr) && channelPlanNameStr != embChanPlanNameField.Value)
            {
                embChanPlanNameField.Value = channelPlanNameStr;
            }

            // The band goes into a list field under the same rule: it is written only when
            // non-empty and different.
            if (((embeddedRecord as INodeSet)["DSS_CPLANBAND"] is IListField embedChanPlanTypeField) && !string.IsNullOrEmpty(channelPlanTypeStr) && channelPlanTypeStr != embedChanPlanTypeField.Value)
            {
                embedChanPlanTypeField.Value = channelPlanTypeStr;
            }
        }
    }
}
