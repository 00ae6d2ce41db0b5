using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.AdjacentSites
{
    [ConstraintSettingClass("AdjacentSites", ConstraintLevel.Internal)]
    public static class AdjacentSitesInternal
    {
        [HostNode("ActiveValueSetter", "RecSet")]
        [ReferSet("DMR3Sites")]
        public static void ADJACENT_SITE_ActiveValueSetter(INode self, INode trigger)
        {
            // Triggers from a reference field holding the all-empty GUID are ignored, so clearing
            // a reference does not rebuild or prune any pairs.
            if (HasTheFieldEmptyGuid(trigger))
            {
                return;
            }
            #region Register field value.
            List<IRefField> cleanList = new List<IRefField>();
            // The shared pair map is rebuilt from scratch on every trigger, so it only reflects
            // the record set as it stands at this call.
            AdjacentSitesUtility.SelectedAdjacentSites = new Dictionary<string, List<string>>();
            RegisterField(self, ref cleanList, AdjacentSitesUtility.SelectedAdjacentSites);
            #endregion
            // The record set name here is "AdjacentsSites", the nested pair list, whereas the next
            // branch tests "AdjacentSites"; the two names select different triggers.
            if (trigger is IRefField && trigger.RecSet.Name == "AdjacentsSites")
            {
                #region rectify paired adjacent site.
                ADJACENT_SITE_ActiveValueSetter_RefField(self, trigger, cleanList, AdjacentSitesUtility.SelectedAdjacentSites);
                #endregion
            }
            if (trigger is IRecSet && trigger.RecSet.Name == "AdjacentSites")
            {
                #region clean the pair adjacent site.
                ADJACENT_SITE_ActiveValueSetter_RefField_Clean(trigger, cleanList, AdjacentSitesUtility.SelectedAdjacentSites);
                #endregion
            }
            if (trigger is IField)
            {
                #region alias action
                ADJACENT_SITE_ActiveValueSetter_Field(self, trigger);
                #endregion
            }
            // A change to the site list itself resynchronises the adjacent-site records with the
            // RF sites.
            if (trigger is IRecSet && trigger.Name == "DMR3Sites")
            {
                #region update siteid and sitealias for DMR site and adjacent site
                ADJACENT_SITE_ActiveValueSetter_DMR3Sites(self);
                #endregion
            }
        }

        /// <summary>
        /// Register RefField for later processing. 
        /// 1. Register RefField for later processing, clean list. 
        /// Save in list (current RecSet all RefField for current record Set that are not empty AND the record of the RefSite record set that needs to be cleared), 
        /// AND satisfy the field that processes the triggered event 
        /// (this node is associated with the paired bi-directional relationship, while adding the other end of the bi-directional relationship) 
        /// and filter it out for the second time.
        /// 2. Register field to use to confirm that paired is correct in ADJACENT_SITE_ActiveValueSetter_RefField_Clean.
        /// </summary>
        /// <param name="self">Current node (sibling)node 
        /// (AdjacentsSites).</param>
        /// <param name="cleanList">Obtain the list AdjacentsSites as a whole and process it, 
        /// and check if the associated history is associated with a field that will waste resources.</param>
        /// <param name="dic">Register the relationship of all site-adjacent sites.</param>
        private static void RegisterField(INode self, ref List<IRefField> cleanList, Dictionary<string, List<string>> dic)
        {
            //1.Register RefField for later processing
            //1.1 Deal with site and adjcent pairs
            foreach (var site in self.GetSiblingNotNull<IRecSet>("DMR3Sites"))
            {
                // The values are read and discarded; only the read of each site's alias and ID
                // field happens here, nothing is stored.
                _ = site["SLIST_SITE_ALIAS"].Cast<IStrField>().Value;
                _ = site["SLIST_SITEID"].Cast<IIntegerField>().Value;
            }
            //2. Register field value: get all RefField belong to the node(adjcent site).
            //2.1 Each operation changes all the information of the site to adjust and add to the dictionary.
            var recSet = self.Cast<IRecSet>();
            foreach (var site in recSet)
            {
                var siteUUID = site.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value;
                // The text "NULL" marks an unset reference and is skipped like a null value.
                if (siteUUID != null && !siteUUID.Equals("NULL"))
                {// Current siteUUID
                    //2.2 Get all the columns of adjacent sites, and add to CleanList the original adjacent sites that are refreshed.
                    var recordRefList = new List<IRefField>();
                    foreach (var adjSite in site.GetRecSetFromSelf("AdjacentsSites"))
                    {
                        var adjSiteUUID = adjSite.GetFieldNotNull<IRefField>("ADJSITE");
                        bool found = false;
                        if (adjSiteUUID.SelRecord != null)
                        {
                            recordRefList.Add(adjSiteUUID);
                            var refSiteUUID = adjSiteUUID.SelRecord.UUID;
                            // Finds the adjacent-site record of the referenced site so the reverse
                            // pairing can be checked.
                            var refRecord = recSet.FirstOrDefault(x => x.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value == refSiteUUID);
                            RegisterFieldSearch(siteUUID, refRecord, cleanList, adjSiteUUID, ref found);
                        }
                    }
                    // Only sites with a set reference get a map entry; later lookups by site UUID
                    // depend on this.
                    RegisterFieldAddDic(dic, siteUUID, recordRefList);
                }
            }
        }

        /// <summary>
        /// A new adjacent site that needs to add a relationship with this site to find the refer site.
        /// </summary>
        /// <param name="siteUUID">Flip currently associated siteUUID</param>
        /// <param name="refRecord">Find AdjacentSites based on the associated siteUUID 
        /// and see if the relationship exists.</param>
        /// <param name="cleanList">1. Register RefField for later processing If the relationship does not exist, 
        /// save it as a list of nodes that need to be cleaned.</param>
        /// <param name="siteField">The current site field</param>
        /// <param name="found">If the node is found</param>
        private static void RegisterFieldSearch(string siteUUID, IRecord refRecord, List<IRefField> cleanList, IRefField siteField, ref bool found)
        {
            // When the referenced site has no adjacent-site record, nothing is added to the clean
            // list.
            if (refRecord != null)
            {
                IRecSet recSetRef = refRecord.GetRecSetFromSelf("AdjacentsSites");
                for (int j = 0; j < recSetRef.Count(); j++)
                {
                    IRefField adjSiteRef = recSetRef[j].GetFieldNotNull<IRefField>("ADJSITE");
                    if (adjSiteRef != null && adjSiteRef.Value == siteUUID)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // A one-sided pair: this site lists the other, but the other does not list it
                    // back.
                    cleanList.Add(siteField);
                }
            }
        }

        /// <summary>
        /// Add the collation of the original adjacent site to the dictionary.
        /// </summary>
        /// <param name="dic">Parameter</param>
        /// <param name="siteUUID">Current siteUUID</param>
        /// <param name="recordRefList">AdjacentsSites' RefField values that exist under the current siteUUID.</param>
        private static void RegisterFieldAddDic(Dictionary<string, List<string>> dic, string siteUUID,
           List<IRefField> recordRefList)
        {
            Guid guidOutput;
            if (Guid.TryParse(siteUUID, out guidOutput))
            {
                // Throws if the same site UUID appears twice, because Dictionary.Add rejects
                // duplicate keys.
                dic.Add(siteUUID, recordRefList.Select(x => x.SelRecord.UUID).ToList());
            }
        }

        /// <summary>
        /// For this node, register to ensure the pair generation is correct.
        /// </summary>
        /// <param name="self">siblingNode AdjacentsSite' RecSet.</param>
        /// <param name="trigger">AdjacentsSites' RefField</param>
        /// <param name="cleanList">Current cleanlist.</param>
        /// <param name="dic">Current RecordRefList.</param>
        private static void ADJACENT_SITE_ActiveValueSetter_RefField(INode self, INode trigger, List<IRefField> cleanList, Dictionary<string, List<string>> dic)
        {
            var adjSiteRef = trigger.Cast<IRefField>();
            if (adjSiteRef.SelRecord != null)
            {//Just judge the other side is exist.
                var recSet = self.GetSiblingNotNull<IRecSet>("DMR3Sites");
                // Climbs from the pair field through its list and record to the owning
                // adjacent-site record to get that site's UUID.
                var siteUUID = adjSiteRef.Parent.Parent.Parent.Cast<IRecord>().GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value;
                var refSiteUUID = adjSiteRef.SelRecord.UUID;
                var refRecord = self.Cast<IRecSet>().FirstOrDefault(x => x.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value == refSiteUUID);
                if (refRecord != null)
                {
                    var adjRecSet = refRecord.GetRecSetFromSelf("AdjacentsSites");
                    var adjSites = adjRecSet.Any(x => x.GetFieldNotNull<IRefField>("ADJSITE").Value == siteUUID);
                    // Adds the missing reverse entry so a pair, once chosen on one side, always
                    // exists on both sides.
                    if (!adjSites)
                    {//1.3 Contrast this site with the new adjacent site column.
                        // First throws if the owning UUID is not in the site list, so the
                        // adjacent-site records must stay in step with it.
                        var refRecords = recSet.First(x => x.UUID == siteUUID);
                        adjRecSet.AppendRecordWiChildSet();
                        adjRecSet.Last().GetChildNotNull<IRefField>("ADJSITE").Value = refRecords.UUID;
                    }
                }
            }
            // Cleaning runs after the reverse entry is added, so the new pair is already in place
            // when one-sided entries are pruned.
            ADJACENT_SITE_ActiveValueSetter_RefField_Clean(trigger, cleanList, dic);
        }
        /// <summary>
        /// For this node, register to ensure the pair generation is correct.
        /// </summary>
        /// <param name="trigger">AdjacentsSite.</param>
        /// <param name="cleanList">Current cleanlist.</param>
        /// <param name="dic">Current RecordRefList.</param>
        private static void ADJACENT_SITE_ActiveValueSetter_RefField_Clean(INode trigger, List<IRefField> cleanList, Dictionary<string, List<string>> dic)
        {
            //Processing the cleanList.
            foreach (var item in cleanList)
            {
                // The owning site is found three levels up from the pair field, the same shape as
                // the trigger path.
                var siteUUID = item.Parent.Parent.Parent.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value;
                if (trigger is IRefField)
                {
                    // A field trigger is replaced by its owning pair list so the parent lookup
                    // below sees the adjacent-site record.
                    trigger = trigger.Parent.Parent.Parent.GetRecSetFromSelf("AdjacentsSites");
                }
                var refSiteUUID = trigger.Parent.Cast<IRecord>().GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value;
                //1 Avoid updating unnecessary.
                if (dic[siteUUID].Contains(refSiteUUID) && !ReferenceEquals(item, trigger) && item.Value == refSiteUUID)
                {
                    var recordSelect = item.Parent.Parent.GetRecSetFromSelf("AdjacentsSites")
                       .FirstOrDefault(x => x.GetFieldNotNull<IRefField>("ADJSITE").Value == item.Value);
                    // Removes the one-sided pair entry from the site that holds it.
                    item.Parent.Parent.GetRecSetFromSelf("AdjacentsSites").DelRecord(recordSelect);
                }
            }
        }

        /// <summary>
        /// Processing ADJACENT_SITEID and ADJACENT_SITEALIAS in the 
        /// "AdjacentsSites" node after changing the actual value of the node.
        /// </summary>
        /// <param name="self">AdjacentsSites node.</param>
        /// <param name="trigger">Objects that change their active values, including Field, RefField, and more.</param>
        private static void ADJACENT_SITE_ActiveValueSetter_Field(INode self, INode trigger)
        {
            if (trigger.Name == "SLIST_SITEID")
            {
                // Adjacent-site records are matched to the changed site by its record UUID, so the
                // copied ID stays tied to the right site.
                var recordRef = self.Cast<IRecSet>().FirstOrDefault(x => x.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value == trigger.Parent.Cast<IRecord>().UUID);
                if (recordRef != null)
                {
                    recordRef.GetFieldNotNull<IIntegerField>("ADJACENT_SITEID").Value = trigger.Cast<IIntegerField>().Value;
                }
            }
            else if (trigger.Name == "SLIST_SITE_ALIAS")
            {
                var recordRef = self.Cast<IRecSet>().FirstOrDefault(x => x.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value == trigger.Parent.Cast<IRecord>().UUID);
                if (recordRef != null)
                {
                    recordRef.GetFieldNotNull<IStrField>("ADJACENT_SITEALIAS").Value = trigger.Cast<IStrField>().Value;
                }
            }
        }


        /// <summary>
        /// Processing ADJACENT_SITEID and ADJACENT_SITEALIAS in the "AdjacentsSites" 
        /// node after changing the actual value of the node DMR3Site.
        /// </summary>
        /// <param name="self">Current node(AdjacentsSites)</param>
        private static void ADJACENT_SITE_ActiveValueSetter_DMR3Sites(INode self)
        {

            #region Added missing origin field.
            var dmR3Sites = self.GetSiblingNotNull<IRecSet>("DMR3Sites")
                .Where(s => s.GetChildNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key);
            var adjacentSites = self.Cast<IRecSet>();
            List<IRecord> deleteSiteList = new List<IRecord>();
            List<IRecord> dmR3SiteRecords = dmR3Sites.ToList();
            foreach (var adjSite in adjacentSites)
            {
                var adjUUID = adjSite["ADJACENT_REFSITE"].Cast<IRefField>().Value;
                IRecord sitefound = null;
                for (var i = 0; i < dmR3SiteRecords.Count; i++)
                {
                    if (ConstraintsUtility.EqualsOrdinal(dmR3SiteRecords[i].UUID.ToString(CultureInfo.InvariantCulture), adjUUID))
                    {
                        sitefound = dmR3SiteRecords[i];
                        break;
                    }
                }
                if (sitefound != null)
                {
                    // Each matched site is removed from the working list, so what remains
                    // afterwards are sites with no adjacent-site record yet.
                    dmR3SiteRecords.Remove(sitefound);
                    continue;
                }
                // An adjacent-site record whose site is gone or no longer RF is queued for
                // deletion.
                deleteSiteList.Add(adjSite);
            }
            foreach (var nSite in dmR3SiteRecords)
            {
                // New records copy the site's ID and alias and point back at the site by UUID.
                var record = adjacentSites.AppendRecordWiChildSet();
                var siteid = nSite["SLIST_SITEID"];
                var alias = nSite["SLIST_SITE_ALIAS"];
                record.GetFieldNotNull<IIntegerField>("ADJACENT_SITEID").Value = siteid.Cast<IIntegerField>().Value;
                record.GetFieldNotNull<IStrField>("ADJACENT_SITEALIAS").Value = alias.Cast<IStrField>().Value;
                record.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value = nSite.UUID;
            }
            // Deletion runs after the loop so the record set is not changed while it is being
            // enumerated.
            adjacentSites.DelRecords(deleteSiteList);
            #endregion
        }

        #region Help method.

        /// <summary>
        /// Whether has the field empty GUID value.
        /// </summary>
        /// <param name="trigger">Current node</param>
        /// <returns>If has the field empty GUID or not.</returns>
        private static bool HasTheFieldEmptyGuid(INode trigger)
        {
            // The text "NULL" is excluded first; any other value that is null or not a GUID is
            // treated like the empty GUID, so the trigger is ignored.
            var refFieldTriger = trigger as IRefField;
            return trigger != null &&
                refFieldTriger != null 
                && refFieldTriger.Value != "NULL"
                && (!Guid.TryParse(refFieldTriger.Value, out var parsedGuid) || parsedGuid == Guid.Empty);
        }
        #endregion
    }
}
