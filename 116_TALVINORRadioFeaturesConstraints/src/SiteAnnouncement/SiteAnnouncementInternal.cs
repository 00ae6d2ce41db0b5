/*
 * Rules for site announcement records. Each record pairs one SA_SITEID site with a set of
 * AnnouncingSites, drawn from the RF sites in the sibling DMR3Sites record set. The Valid_Record
 * and prepend rules restrict SA_SITEID to RF sites not used elsewhere, and MaxNum caps the number
 * of records at the RF site count. The record Valid rule requires announcing sites that differ
 * from SA_SITEID. For a new record, the extension picks the lowest-numbered free RF site as
 * SA_SITEID and fills the announcing sites with the other RF sites.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.SiteAnnouncement
{
    [ConstraintSettingClass("SiteAnnouncement", ConstraintLevel.Internal)]
    public static class SiteAnnouncementInternal
    {
        [HostNode("Valid_Record", "SA_SITEID")]
        [ConsException(Source = ConsExceptionType.Self)]
        public static bool SA_SITEID_valid(INode self, IRecord refRec)
        {
            // Only RF sites can be chosen. Any other SLIST_TYPE fails with the same error code
            // used by the prepend rule.
            if (refRec.GetChildNotNull<IListField>("SLIST_TYPE").Value != SLIST_TYPE_Lov.RFSITE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DsDedicatedControlNotFromRFSitePool);
                return false;
            }
            // The record that owns this field is excluded, so its own current choice does not
            // count as a clash. Any other announcement already using the site fails.
            if (self.RecSet.Where(r => r != self.Parent).ToList().Any(a => a.GetFieldNotNull<IRefField>("SA_SITEID").Value == refRec.UUID))
            {
                self.SendInvalidError(CPSErrorCodes.SiteAnnouncement_DuplicateSite);
                return false;
            }
            // A site already listed among this record's announcing sites cannot also be its
            // SA_SITEID.
            if (self.GetSiblingNotNull<IRecSet>("AnnouncingSites").Any(a => a.GetFieldNotNull<IRefField>("AS_ANN_SITE").Value == refRec.UUID))
            {
                self.SendInvalidError(CPSErrorCodes.SiteAnnouncement_DuplicateSite);
                return false;
            }
            return true;
        }

        [HostNode("Valid_PrependValue", "SA_SITEID")]
        public static bool SA_SITEID_valid1(INode self, string item)
        {
            if (item == SA_SITEID_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DsDedicatedControlNotFromRFSitePool);
                return false;
            }
            return true;
        }

        [HostNode("MaxNum", "RecSet")]
        public static int SiteAnnouncement_MaxNum(INode self)
        {
            var num = self.Parent.GetRecSetFromSelf("DMR3Sites");
            // Returns 0 when DMR3Sites is missing. For example, two RF sites and one other site
            // allow at most two announcement records.
            return num?.Count(s => s.GetChildNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key) ?? 0;
        }

        [HostNode("Valid", "Record")]
        public static bool AnnouncementSites_Valid(INode node)
        {
            var recSet = node.Cast<IRecord>().GetRecSetFromSelf("AnnouncingSites");
            // Fails when AnnouncingSites has no records at all; this test does not inspect the
            // field values.
            if (!recSet.Select(a => a.GetField("AS_ANN_SITE")).Any())
            {
                node.SendInvalidError(CPSErrorCodes.SiteAnnouncement_InvalidCount);
                return false;
            }
            var siteID = node.GetFieldNotNull<IRefField>("SA_SITEID").Value;
            foreach (var record in recSet)
            {
                // Compares each announcing record's referenced site with the site ID.
                if (record.GetFieldNotNull<IRefField>("AS_ANN_SITE").Value != siteID)
                {
                    continue;
                }
                node.SendInvalidError(CPSErrorCodes.SiteAnnouncement_DuplicateAnnouncingSite);
                return false;
            }
            return true;
        }

        [HostNode("NewTopSetExtesion", "RecSet")]
        public static void ConNewRecordExtension_SiteAnnouncement(IRecSet recSet, IRecord cpRecord)
        {
            // Only brand-new records are prefilled; records created any other way keep their
            // values.
            if (cpRecord.CreateRel != CreateRelationship.New)
            {
                return;
            }
            
            var iRecord = recSet.Parent.Cast<IRecord>();
            var recSet2 = iRecord.GetChildNotNull<IRecSet>("SiteAnnouncement");
            var recSet3 = iRecord.GetChildNotNull<IRecSet>("DMR3Sites");

            var list = recSet3.Where(s => s.GetFieldNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key).ToList();
            var recSet4 = cpRecord.GetChildNotNull<IRecSet>("AnnouncingSites");
            var fieldNotNull = cpRecord.GetFieldNotNull<IRefField>("SA_SITEID");
            var defaultSite = GetDefaultSite(recSet3, recSet2);
            // When every RF site is already an SA_SITEID elsewhere, the new record is left
            // unchanged.
            if (defaultSite is null)
            {
                return;
            }

            fieldNotNull.Value = defaultSite.UUID;
            // Appends one announcing record for each RF site other than the default. With RF sites
            // A, B and C and default B, the loop gives the first record A, skips B, and gives the
            // second record C.
            recSet4.AppendRecordsWiChildSet(list.Count - 1);
            var n = 0;
            using var enumerator = recSet4.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var current = enumerator.Current;
                // The index n carries over from one record to the next, so each RF site is used at
                // most once and the default site is skipped.
                while (n < list.Count)
                {
                    var uUID = list[n++].UUID;
                    if (uUID == defaultSite.UUID)
                    {
                        continue;
                    }
                    current.GetChildNotNull<IRefField>("AS_ANN_SITE").Value = uUID;
                    break;
                }
            }
        }

        private static IRecord GetDefaultSite(IRecSet sites, IRecSet siteAnnouncements)
        {
            var list = sites.Where(s => s.GetFieldNotNull<IListField>("SLIST_TYPE").Value == SLIST_TYPE_Lov.RFSITE.Key).ToList();
            // Sorting by SLIST_SITEID in ascending order makes the default the free RF site with
            // the lowest site ID.
            list.Sort((s1, s2) => s1.GetFieldNotNull<IIntegerField>("SLIST_SITEID").Value - s2.GetFieldNotNull<IIntegerField>("SLIST_SITEID").Value);
            IRecord result = null;
            foreach (var s in list)
            {
                // A site qualifies only when no existing announcement's SA_SITEID matches its UUID
                // under ordinal comparison.
                if (siteAnnouncements.All(r => string.CompareOrdinal(s.UUID, r.GetFieldNotNull<IRefField>("SA_SITEID").Value) != 0))
                {
                    result = s;
                    break;
                }
            }

            return result;
        }
    }
}
