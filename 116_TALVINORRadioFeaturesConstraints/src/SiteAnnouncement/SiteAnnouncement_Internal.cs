/*
 * Constraints for SiteAnnouncement records. Each record refers to a DMR3Sites record through
 * SA_SITEID and holds a child AnnouncingSites set whose AS_ANN_SITE fields refer to other sites.
 * Validation requires SA_SITEID to point to an RFSITE site that no other announcement uses and
 * that is not in the record's own announcing list. The announcing list must not be empty. The
 * number of records is capped at the number of RFSITE sites. A newly created record takes the RF
 * site with the lowest SLIST_SITEID that is still unused, and its announcing list is filled with
 * every other RF site.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.SiteAnnouncement
{
    [ConstraintSettingClass("SiteAnnouncement", ConstraintLevel.Internal)]
    public static class SiteAnnouncement_Internal
    {
        #region SA_SITEID

        [HostNode("Valid_Record", "SA_SITEID")]
        [ConsException(Source = ConsExceptionType.DomainException)]
        public static bool SA_SITEID_valid(INode self, IRecord refRec)
        {
            var sites = self.RecSet.Parent.GetRecSetFromSelf("DMR3Sites");
            var securitySettings = refRec.GetChild(ConDef.DMR3Sites.SLIST_TYPE) as IListField;
            // Only sites whose SLIST_TYPE is RFSITE can be announced.
            if (securitySettings.Value != SLIST_TYPE_Lov.RFSITE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidSA_SITEID);
                return false;
            }

            // Other records in the set, excluding the one that owns this field (self.Parent), are
            // compared by UUID. A match means the site already has an announcement.
            var hasSameRecord = self.RecSet.Where(r => r != self.Parent).ToList().Any(a => (a.GetField(ConDef.SiteAnnouncement.SA_SITEID) as IRefField).Value == refRec.UUID);
            if (hasSameRecord)
            {
                self.SendInvalidError(CPSErrorCodes.DuplicateSA_SITEID);
                return false;
            }

            var siteAnnouncements = self.GetSibling(ConDef.SiteAnnouncement_ConstraintGroup.AnnouncingSites.Name) as IRecSet;
            // A site already listed among this record's announcing sites is rejected, without
            // sending an error.
            if (siteAnnouncements.Any(siteAnnouncement => (siteAnnouncement.GetField(ConDef.AnnouncingSites.AS_ANN_SITE) as IRefField).Value == refRec.UUID))
            {
                return false;
            }

            return true;
        }

        [HostNode("Valid_PrependValue", "SA_SITEID")]
        public static bool SA_SITEID_valid1(INode self, string item)
        {
            // The NONE prepended value is not a valid choice for SA_SITEID.
            if (item == SA_SITEID_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidSA_SITEID);
                return false;
            }
            return true;
        }

        [HostNode("MaxNum", "RecSet")]
        public static int SiteAnnouncement_MaxNum(INode self)
        {
            // With no DMR3Sites set the cap is 0; otherwise it counts the RFSITE sites. For
            // example, 3 RF sites plus 2 others give a cap of 3.
            var sites = self.Parent.GetRecSetFromSelf(ConDef.RPT_Template.DMR3Sites);
            return sites == null
                ? 0
                : sites.Count(s => (s.GetChild(ConDef.DMR3Sites.SLIST_TYPE) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key);
        }

        #endregion

        #region AnnouncementSites_Sites

        [HostNode("Valid", "Record")]
        public static bool AnnouncementSites_Valid(INode node)
        {
            var allSelectSiteItems = (node as IRecord).GetRecSetFromSelf(ConDef.SiteAnnouncement_ConstraintGroup.AnnouncingSites.Name);

            var allSiteSelectionResults = allSelectSiteItems.Select(a => a.GetField(ConDef.AnnouncingSites.AS_ANN_SITE)).ToList();

            // A record with no announcing-site entries is invalid.
            if (allSiteSelectionResults.Count() == 0)
            {
                node.SendInvalidError(CPSErrorCodes.EmptyAS_ANN_SITE);
                return false;
            }
            // Each announcing site is compared with the record's own SA_SITEID; announcing the
            // site to itself is rejected.
            foreach (IRecord selectSite in allSelectSiteItems)
            {
                var selectValue = (selectSite.GetField(ConDef.AnnouncingSites.AS_ANN_SITE) as IRefField).Value;
                if (selectValue == (node.GetField(ConDef.SiteAnnouncement.SA_SITEID) as IRefField).Value)
                {
                    node.SendInvalidError(CPSErrorCodes.AS_ANN_SITE_SameAsSA_SITEID);
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region UI tool Feature

        [HostNode(ConDef.Name.NewTopSetExtesion, ConDef.Name.RecSet)]
        public static void ConNewRecordExtension_SiteAnnouncement(IRecSet recSet, IRecord cpRecord)
        {
            // Only records whose CreateRel is CreateNew are pre-filled; any other creation
            // relationship leaves the record untouched.
            if (cpRecord.CreateRel != CreateRelationship.CreateNew)
            {
                return;
            }

            var mainRecord = recSet.Parent as IRecord;
            var objSiteAnnouncement = mainRecord.GetChild(ConDef.RPT_Template.SiteAnnouncement) as IRecSet;
            var objDmr3Sites = mainRecord.GetChild(ConDef.RPT_Template.DMR3Sites) as IRecSet;
            var sites = objDmr3Sites.Where(s => (s.GetField(ConDef.DMR3Sites.SLIST_TYPE) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key).ToList();
            var dmr3AnnouncementSites = cpRecord.GetChild(ConDef.SiteAnnouncement_ConstraintGroup.AnnouncingSites.Name) as IRecSet;
            var saSiteIdField = cpRecord.GetField(ConDef.SiteAnnouncement.SA_SITEID) as IRefField;

            // If every RF site already has an announcement, no default exists, and SA_SITEID and
            // the announcing list stay unfilled.
            var defaultSite = GetDefaultSite(objDmr3Sites, objSiteAnnouncement);
            if (defaultSite != null)
            {
                saSiteIdField.Value = defaultSite.UUID;
            }
            else
            {
                return;
            }

            // This requests sites.Count() - 1 records, one for each RF site except the default.
            dmr3AnnouncementSites.AppendRecordsWiChildSet(sites.Count() - 1);

            // j is shared across all child records, so the RF list is walked once, skipping the
            // default. For example, with RF sites A, B, C and default B, the first child gets A
            // and the second gets C.
            var j = 0;
            foreach (var site in dmr3AnnouncementSites)
            {
                while (j < sites.Count)
                {
                    var distinctSite = sites[j++].UUID;
                    if (distinctSite != defaultSite.UUID)
                    {
                        (site.GetChild(ConDef.AnnouncingSites.AS_ANN_SITE) as IRefField).Value = distinctSite;
                        break;
                    }
                }
            }
        }

        private static IRecord GetDefaultSite(IRecSet sites, IRecSet siteAnnouncements)
        {
            var rfSites = sites.Where(s => (s.GetField(ConDef.DMR3Sites.SLIST_TYPE) as IListField).Value == SLIST_TYPE_Lov.RFSITE.Key).ToList();
            // The sort is ascending by SLIST_SITEID, using the difference of the two integer
            // values as the comparison.
            rfSites.Sort((s1, s2) => (s1.GetField(ConDef.DMR3Sites.SLIST_SITEID) as IIntegerField).Value - (s2.GetField(ConDef.DMR3Sites.SLIST_SITEID) as IIntegerField).Value);

            IRecord defaultSite = null;
            foreach (IRecord site in rfSites)
            {
                // The first site in sorted order whose UUID matches no existing SA_SITEID under
                // ordinal comparison becomes the default.
                if (siteAnnouncements.All(r => string.CompareOrdinal(site.UUID, (r.GetField(ConDef.SiteAnnouncement.SA_SITEID) as IRefField).Value) != 0))
                {
                    defaultSite = site;
                    break;
                }
            }

            // The result is null when every RF site is already taken or there are none.
            return defaultSite;
        }

        #endregion
    }
}
