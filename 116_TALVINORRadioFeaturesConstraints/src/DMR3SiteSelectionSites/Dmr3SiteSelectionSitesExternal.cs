/*
 * Validates DMR 3.0 site-selection site records and their record set. The record checks, per
 * product variant, read the system chosen on the owning item and the site each record points to,
 * then reject a site list type that variant disallows. The set check needs at least one record,
 * warns when a site of the chosen system is unreferenced, and rejects more than one distinct
 * channel plan alias.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionSites
{
    [ConstraintSettingClass("DMR3SiteSelectionSites", ConstraintLevel.Normal)]
    public static class Dmr3SiteSelectionSitesExternal
    {
        [HostNode("Valid", "Record")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.Apx2NT)]
        [ConsException(Source = ConsExceptionType.REF_FIELDS)]
        public static bool DMR3SiteSelectionSites_RecordValid(INode self)
        {
            // Passing ASTRO makes the shared check reject sites whose list type is GWSITE.
            return SiteSelectionSitesRecordValid(self, ProductFamily.ASTRO);
        }

        [HostNode("Valid", "Record")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.Apx | ProductFamily.ApxN | ProductFamily.APXNEXT)]
        public static bool DMR3SiteSelectionSites_MNIS_RecordValid(INode self)
        {
            // Passing ApxN makes the shared check reject sites whose list type is RFSITE.
            return SiteSelectionSitesRecordValid(self, ProductFamily.ApxN);
        }

        /// <summary>
        /// Returns true only when both the owning item's system and this record's site are selected
        /// and the site type is allowed. A missing reference of either kind ends in the reference
        /// error.
        /// </summary>
        private static bool SiteSelectionSitesRecordValid(INode self, ProductFamily productfamily)
        {
            var hasData = false;
            // Two levels up is the item record that owns this site set, so SS_SYSTEM is read
            // there, not from this record.
            var referSys = self.Parent.Parent.Cast<IRecord>()["SS_SYSTEM"].Cast<IRefField>().SelRecord;
            if (null != referSys)
            {
                var recSys = self.Cast<IRecord>()["DSS_SITE"].Cast<IRefField>().SelRecord;
                if (null != recSys)
                {
                    hasData = true;
                    var slistType = recSys.GetFieldNotNull<IListField>(SlistFields.SLIST_TYPE).Value;
                    if (productfamily == ProductFamily.ASTRO && slistType == SLIST_TYPE_Lov.GWSITE.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionSites_GWSite_RefError);
                        return false;
                    }

                    if ((productfamily == ProductFamily.ApxN || productfamily == ProductFamily.APXNEXT) &&
                        slistType == SLIST_TYPE_Lov.RFSITE.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionSites_RFSite_RefError);
                        return false;
                    }
                }
            }

            // hasData is set only once both references resolve, so getting here without it means
            // one was empty.
            if (hasData)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionSites_RefDMR3Systems_Error);
            return false;
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("DMR3Systems")]
        [ReferSet("DMR3Sites")]
        [ProductCPVersion(Product = ProductFamily.Apx2NT)]
        [ConsException(Source = ConsExceptionType.REFINTEGRITY | ConsExceptionType.REF_FIELDS)]
        public static bool DMR3SiteSelectionSites_RecordSetValid(INode self)
        {
            var selfRecSet = self.Cast<IRecSet>();
            // An empty set is invalid before the system is looked at.
            if (!selfRecSet.Any())
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionSites_RefSystem_Error);
                return false;
            }

            var recSys = self.Parent.Cast<IRecord>()["SS_SYSTEM"].Cast<IRefField>().SelRecord;
            
            if (null != recSys)
            {
                var dmr3Sites = recSys.GetRecSetFromSelf("DMR3Sites");
                // An unreferenced site of the system raises only a warning and the set stays
                // valid. Otherwise any earlier message is cleared.
                if (dmr3Sites.Any(x => !x.ListAllReferFieldsInSet("DMR3SiteSelectionSites").Any()))
                {
                    self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.DMR3SiteSelectionSites_RefSites_Error);
                }
                else
                {
                    self.UnRegisterConcreteMessage();
                }

                // Two matched sites sharing one alias give a count of one and pass. Two different
                // aliases fail.
                if (GetOriginalChannelPlanNames(selfRecSet, dmr3Sites).Count() > 1)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionSites_ChanPlans_Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Matches sites by comparing each record's DSS_SITEID with the site's SLIST_SITEID, skips
        /// sites with no channel plan, and returns the distinct plan aliases.
        /// </summary>
        private static IEnumerable<string> GetOriginalChannelPlanNames(IRecSet ss, IRecSet dmr3Sites)
        {
            var siteSelectionChannelPlanIds = ss.Select(x => x.Cast<IRecord>()["DSS_SITEID"].Cast<IIntegerField>().Value);
            return dmr3Sites.Where(x =>
            {
                var dmr3SitesCollection = x.Cast<IRecord>();
                return siteSelectionChannelPlanIds.Any(ssCp => ssCp == dmr3SitesCollection["SLIST_SITEID"].Cast<IIntegerField>().Value);
            }).Where(x => x.Cast<IRecord>()["DMR3_CHAN_PLAN_LIST"].Cast<IRefField>().SelRecord != null)
              .Select(x => ExtractChannelPlanName(x)).Distinct();
        }

        /// <summary>
        /// The caller filters out sites with no channel plan first, so the plan record read here is
        /// set.
        /// </summary>
        private static string ExtractChannelPlanName(IRecord x)
        {
            var dmr3ChanPlanListRec = x.Cast<IRecord>()["DMR3_CHAN_PLAN_LIST"].Cast<IRefField>().SelRecord;
            var chanPlanLDLRec = dmr3ChanPlanListRec.Cast<IRecord>()["FLXCHANPLANLISTDLH_LIST_ALIAS"].Cast<IStrField>().Value;
            return chanPlanLDLRec;
        }
    }
}
