/*
 * Keeps the AdjacentSites record set in step with the DMR3 sites set and keeps each row's seven
 * adjacent-site links mutual. ADJACENT_SITE_ActiveValueSetter first calls RegisterField, which
 * records each row's current links and the one-way links. It then branches on what changed. A
 * changed link is mirrored into the other site's row, and stale one-way links are cleared. A
 * changed site ID or alias is copied into the matching row. A changed sites set makes the rows
 * match its RF sites. ADJACENT_SITE_Valid checks a site chosen for a single link field before it
 * is accepted.
 */
using System.Linq;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using System.Collections.Generic;
using System.Globalization;
using System;
using CommonError = BL.Core.Interface.CPSErrorCodes;

namespace TALVINOR.RadioFeatures.Constraints.AdjacentSites
{
    [ConstraintSettingClass("AdjacentSites", ConstraintLevel.Assignment)]
    public static class AdjacentSites_Internal
    {
        /// <summary>
        /// Top set's any entry change has to trigger all the entries' logic of the top set.
        /// HostNode can be changed to other existed valid node.
        /// </summary>
        [HostNode("ActiveValueSetter", "RecSet")]
        [ReferSet("DMR3Sites")]
        public static void ADJACENT_SITE_ActiveValueSetter(INode self, INode trigger)
        {
            // This snapshot is taken before the method changes anything, so the clean-up loop
            // below sees links as they stood when the trigger fired.
            var cleanList = new List<IRefField>();
            var dic = new Dictionary<string, List<string>>();
            RegisterField(self, ref cleanList, ref dic);

            if (trigger is IRefField && trigger.RecSet.Name == "AdjacentSites")
            {
                var refField = trigger as IRefField;
                if (refField.SelRecord != null)
                {
                    // top is the row that owns the changed field, siteUUID is that row's own site,
                    // and refSiteUUID is the site just selected in the field.
                    var dmrSitesRecset = (self.GetSibling(AdjacentSites_Const.DMR3SitesRecSetName) as IRecSet);
                    var top = refField.Parent as IRecord;

                    var refTop = top.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField;
                    var siteUUID = refTop.Value;
                    var refSiteUUID = refField.SelRecord.UUID;

                    // refItem is the row describing the selected site, the place where the reverse
                    // link must go.
                    var refItem = (self as IRecSet).FirstOrDefault(x => (x.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value == refSiteUUID);
                    if (refItem != null)
                    {
                        var siteUUIDs = new List<string>();
                        var firstInvalidAdjacentSiteIndex = 0;
                        // Walking slots from 7 down to 1 leaves the lowest empty slot in
                        // firstInvalidAdjacentSiteIndex. For example, with slots 2 and 5 empty the
                        // value becomes 5, then 2. A value of 0 means no slot is free.
                        for (var i = 7; i > 0; i--)
                        {
                            var adjacentSiteField = refItem.GetField(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, i)) as IRefField;
                            if (adjacentSiteField.SelRecord == null)
                            {
                                //If there is site column that is empty
                                firstInvalidAdjacentSiteIndex = i;
                            }
                            else
                            {
                                siteUUIDs.Add(adjacentSiteField.SelRecord.UUID);
                            }
                        }

                        //If there is empty site and not duplicate
                        if (firstInvalidAdjacentSiteIndex != 0 && !siteUUIDs.Contains(siteUUID))
                        {
                            // Writes the owning row's site into that free slot, so the link runs
                            // both ways. For example, if row A selects B and B's row has slots 4
                            // and 6 empty, A goes into slot 4.
                            IRecord siteToBeAdded = dmrSitesRecset.First(x => x.UUID == siteUUID);
                            (refItem.GetField(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, firstInvalidAdjacentSiteIndex)) as IRefField).Value = siteToBeAdded.UUID;
                        }
                    }
                }

                // cleanList holds filled link fields whose target row had no link back at snapshot
                // time. One is reset to NONE when it points at the triggering row's own site and
                // is not the trigger itself. So if A's row drops B, the field in B's row still
                // pointing at A is cleared.
                foreach (var item in cleanList)
                {
                    var siteUUID = (item.Parent.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value;
                    var refSiteUUID = ((trigger.Parent as IRecord).GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value;

                    if (dic[siteUUID].Contains(refSiteUUID) && item != trigger && item.SelRecord != null && item.SelRecord.UUID == refSiteUUID)
                        item.Value = ADJACENT_SITE_Lov.NONE.Key;
                }
            }

            if (trigger is IField)
            {
                // A site ID edit on a DMR3 site record is copied to the AdjacentSites row whose
                // ADJACENT_REFSITE holds that record's UUID. The alias branch below works the same
                // way.
                if (trigger.Name == SLIST_SITES_Fld.SLIST_SITEID)
                {
                    var item = (self as IRecSet).FirstOrDefault(x => (x.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value == (trigger.Parent as IRecord).UUID);
                    if (item != null)
                        (item.GetField(ADJACENT_SITES_Fld.ADJACENT_SITEID) as IIntegerField).Value = (trigger as IIntegerField).Value;
                }
                else if (trigger.Name == SLIST_SITES_Fld.SLIST_SITE_ALIAS)
                {
                    var item = (self as IRecSet).FirstOrDefault(x => (x.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value == (trigger.Parent as IRecord).UUID);
                    if (item != null)
                        (item.GetField(ADJACENT_SITES_Fld.ADJACENT_SITEALIAS) as IStrField).Value = (trigger as IStrField).Value;
                }
            }

            if (trigger is IRecSet && trigger.Name == AdjacentSites_Const.DMR3SitesRecSetName)
            {
                // Only sites of type RFSITE take part, so a site of another type gets no row, and
                // an existing row for it is deleted below.
                var dataSiteRecSet = (self.GetSibling(AdjacentSites_Const.DMR3SitesRecSetName) as IRecSet).Where(s => (s.GetChild(SLIST_SITES_Fld.SLIST_TYPE) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key);
                var thisRecordSet = self as IRecSet;
                //find out the records to be deleted, and then delete them
                var deleteRecords = new List<IRecord>();
                var dataSourceRecords = dataSiteRecSet.ToList();
                foreach (var oldRecord in thisRecordSet)
                {
                    // Each matched site is removed from dataSourceRecords, so the sites left
                    // afterwards are the ones without a row. Rows whose site is not found are
                    // queued for deletion.
                    var Site = dataSiteRecSet.SingleOrDefault(x => x.UUID.ToString() == (oldRecord["ADJACENT_REFSITE"] as IRefField).Value);
                    if (Site != null)
                    {
                        dataSourceRecords.Remove(Site);
                    }
                    else
                    {
                        deleteRecords.Add(oldRecord);
                    }
                }

                //find out the records to be added, and then add them
                foreach (var Site in dataSourceRecords)
                {
                    // A new row starts from the site's ID, alias and UUID, and its seven link
                    // slots are left as created.
                    var newRec = thisRecordSet.AppendRecordWiChildSet();
                    (newRec.GetField(ADJACENT_SITES_Fld.ADJACENT_SITEID) as IIntegerField).Value = (Site["SLIST_SITEID"] as IIntegerField).Value;
                    (newRec.GetField(ADJACENT_SITES_Fld.ADJACENT_SITEALIAS) as IStrField).Value = (Site["SLIST_SITE_ALIAS"] as IStrField).Value;
                    (newRec.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value = Site.UUID;
                }
                // Deletions are collected and applied after the loop rather than inside the
                // foreach over thisRecordSet.
                thisRecordSet.DelRecords(deleteRecords);
            }
        }

        /// <summary>
        /// For every row it lists the filled link fields among slots 1 to 7 and stores their target
        /// UUIDs in dic under the row's own site UUID. A filled field is added to cleanList only
        /// when its target site has a row and none of that row's seven slots points back. Targets
        /// without a row are never added.
        /// </summary>
        private static void RegisterField(INode self, ref List<IRefField> cleanList,
                                   ref Dictionary<string, List<string>> dic)
        {
            foreach (var item in self.GetSibling(AdjacentSites_Const.DMR3SitesRecSetName) as IRecSet)
            {
                var siteAlias = (item["SLIST_SITE_ALIAS"] as IStrField).Value;
                var siteID = (item["SLIST_SITEID"] as IIntegerField).Value;
            }
            var recSet = self as IRecSet;
            foreach (var rec in recSet)
            {
                var siteUUID = (rec.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value;
                var curSiteNumRefIFieldList = new List<IRefField>();
                // Slot numbers 1 to 7 are inserted into ADJACENT_SITE_i_LinkToSLIST to form each
                // field name.
                for (var i = 1; i < 8; i++)
                {
                    var refAdjSiteIRefField = rec.GetField(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, i)) as IRefField;
                    bool link = false;

                    if (refAdjSiteIRefField.SelRecord != null)
                    {
                        curSiteNumRefIFieldList.Add(refAdjSiteIRefField);
                        var refSiteUUID = refAdjSiteIRefField.SelRecord.UUID;
                        var curRec = recSet.FirstOrDefault(x => (x.GetField(ADJACENT_SITES_Fld.ADJACENT_REFSITE) as IRefField).Value == refSiteUUID);
                        if (curRec != null)
                        {
                            for (var j = 1; j < 8; j++)
                            {
                                var refIField = curRec.GetField(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, j)) as IRefField;
                                if (refIField.SelRecord != null && refIField.SelRecord.UUID == siteUUID)
                                {
                                    link = true;
                                    break;
                                }
                            }
                            if (!link)
                                cleanList.Add(refAdjSiteIRefField);
                        }
                    }
                }
                Guid siteGuid;
                // Rows whose reference does not parse as a Guid get no dic entry, although their
                // fields can still be in cleanList.
                if (Guid.TryParse(siteUUID, out siteGuid))
                    dic.Add(siteUUID, curSiteNumRefIFieldList.Select(x => x.SelRecord.UUID).ToList());
            }
        }

        /// <summary>
        /// Runs for each of the seven link fields, with rec as the proposed site record. A null
        /// rec, which empties the slot, is always valid. Otherwise the checks run in order: the
        /// site is not this row's own site ID, it is an RF site, it is not already in another slot
        /// of this row, and its own row has room for the reverse link.
        /// </summary>
        [HostNode("Valid_Record", "ADJACENT_SITE1")]
        [HostNode("Valid_Record", "ADJACENT_SITE2")]
        [HostNode("Valid_Record", "ADJACENT_SITE3")]
        [HostNode("Valid_Record", "ADJACENT_SITE4")]
        [HostNode("Valid_Record", "ADJACENT_SITE5")]
        [HostNode("Valid_Record", "ADJACENT_SITE6")]
        [HostNode("Valid_Record", "ADJACENT_SITE7")]
        [ConsException(Source = ConsExceptionType.External)]
        public static bool ADJACENT_SITE_Valid(INode self, IRecord rec)
        {
            if (rec != null)
            {
                var refSiteID = (rec.GetField(SLIST_SITES_Fld.SLIST_SITEID) as IIntegerField).Value;
                // Own-site detection compares site IDs, not record UUIDs.
                if (refSiteID == (self.GetSibling(ADJACENT_SITES_Fld.ADJACENT_SITEID) as IIntegerField).Value)
                {
                    self.SendInvalidError(CommonError.ADJACENT_SITES_CANNOT_BE_CURRENT_SITE);
                    return false;
                }
                //here is for multiselect case.
                if ((rec.GetChild(SLIST_SITES_Fld.SLIST_TYPE) as IListField).Value != SLIST_TYPE_Lov.RFSITE.Key)
                {
                    self.SendInvalidError(CommonError.ADJACENT_SITES_NEED_BE_DIGTIAL_SITE);
                    return false;
                }
                var compareRecUUIDs = new List<string>();
                for (var i = 1; i < 8; i++)
                {
                    var datasite = self.GetSibling(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, i)) as IRefField;
                    // Collects the selections of the other six slots, skipping the field being
                    // validated.
                    if (!datasite.Equals(self) && datasite.SelRecord != null && self as IRefField != datasite)
                    {
                        compareRecUUIDs.Add(datasite.SelRecord.UUID);
                    }
                }
                if (rec != null && compareRecUUIDs.Contains(rec.UUID))
                {
                    self.SendInvalidError(CommonError.ADJACENT_SITES_CANNOT_BE_REPEAT);
                    return false;
                }
                // Finds the proposed site's own row by site ID, where ActiveValueSetter would
                // later write the reverse link.
                var curRecord = self.RecSet.FirstOrDefault(x => (x.GetField(ADJACENT_SITES_Fld.ADJACENT_SITEID) as IIntegerField).Value == refSiteID);
                var isEmpty = false;
                for (var i = 1; i < 8; i++)
                {
                    var refAdjSiteIField = curRecord.GetField(string.Format(CultureInfo.InvariantCulture, ADJACENT_SITES_Fld.ADJACENT_SITE_i_LinkToSLIST, i)) as IRefField;
                    // A slot counts as available if it is empty or already points at this row's
                    // site. For example, if all seven slots hold other sites, validation fails
                    // with ADJACENT_SITES_ALREADY_FULL.
                    if (refAdjSiteIField.SelRecord == null || (refAdjSiteIField.SelRecord.GetField(SLIST_SITES_Fld.SLIST_SITEID) as IIntegerField).Value == (self.GetSibling(ADJACENT_SITES_Fld.ADJACENT_SITEID) as IIntegerField).Value)
                    {
                        isEmpty = true;

                    }

                }
                if (!isEmpty)
                {
                    self.SendInvalidError(CommonError.ADJACENT_SITES_ALREADY_FULL);
                    return false;
                }
            }
            return true;
        }
    }
}
