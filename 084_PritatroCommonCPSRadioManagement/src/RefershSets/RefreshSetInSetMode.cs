/*
 * Refreshes the embedded records of a record set from the sets they reference. Invoke gathers each
 * child record's reference field value that has UUID format into a dictionary keyed by Guid. It
 * then asks the server assistant for the referenced sets of type ReferenceRecordSetType, and
 * passes both to IRefreshEmbeddedRecords only when some sets were found.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BL.Core.Interface;

    using Pritatro.CommonCPS.RadioManagement.UIModels;
    internal class RefreshSetInSetMode : IRefreshSetInSetMode
    {
        private readonly IRefreshEmbeddedRecords _refreshEmbeddedRecords;

        private readonly IServerAssist _serverAssist;

        /// <summary>
        /// Set type passed to the server lookup. Set it before Invoke, because ServerAssit returns
        /// an empty list for a null or empty type, and then nothing is refreshed.
        /// </summary>
        public string ReferenceRecordSetType { get; set; }

        public RefreshSetInSetMode(
            IRefreshEmbeddedRecords refreshEmbeddedRecords = null,
            IServerAssist serverAssist = null)
        {
            _refreshEmbeddedRecords = refreshEmbeddedRecords ?? new RefreshEmbeddedRecords();
            _serverAssist = serverAssist ?? new ServerAssit();
        }

        public void Invoke(IRecSet embeddedRecSet, string refFieldName)
        {
            if (embeddedRecSet == null || string.IsNullOrEmpty(refFieldName))
            {
                return;
            }

            if (FetchEmbeddedRecordSet(embeddedRecSet, refFieldName, out var embeddedRecordDictionary, out var referSitesSets))
            {
                _refreshEmbeddedRecords.Invoke(embeddedRecordDictionary, referSitesSets);
            }
        }

        private bool FetchEmbeddedRecordSet(IRecSet embeddedRecSet, string refFieldName, out Dictionary<Guid, IRecord> embeddedRecordDictionary, out IList<Set> referSitesSets)
        {
            embeddedRecordDictionary = new Dictionary<Guid, IRecord>();
            referSitesSets = new List<global::Pritatro.CommonCPS.RadioManagement.UIModels.Set>();

            // Only children that are IRecord are considered.
            foreach (var site in embeddedRecSet.Children.OfType<IRecord>())
            {
                try
                {
                    // An exception while reading one record skips only that record; the loop
                    // continues with the rest.
                    var refField = site[refFieldName] as IRefField;
                    var siteUid = refField?.Value;
                    if (siteUid.IsMatchUUIDFormat())
                    {
                        // Assignment by indexer means a later record with the same Guid replaces
                        // an earlier one, so each referenced set maps to one embedded record.
                        embeddedRecordDictionary[new Guid(siteUid)] = site;
                    }
                }
                catch //// site field may be not exist, leave it
                {
                }
            }

            // With no valid references, the server is not contacted.
            if (!embeddedRecordDictionary.Any())
            {
                return false;
            }

            referSitesSets = _serverAssist.FetchReferSitesSets(embeddedRecordDictionary.Keys.ToList(), ReferenceRecordSetType);
            // A null or empty result means there is nothing to refresh.
            return referSitesSets != null && referSitesSets.Any();
        }
    }
}
