/*
 * Validates the site rows inside a DMR3 site selection. The record-level entry points, one for
 * WAVE and one for the MNIS-style families, both use SiteSelectionSitesRecordValid. That check
 * requires both the selection's system and the row's site, and rejects site types that the product
 * family does not allow. The WAVE set-level check requires at least one row, warns when none of
 * the system's sites are referenced, and rejects rows that map to more than one channel plan. The
 * internal class requires exactly one row for the MNIS-style families.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionSites
{
    [ConstraintSettingClass("DMR3SiteSelectionSites", ConstraintLevel.InterRow)]
    public static class DMR3SiteSelectionSites_External
    {
        [ConsException(Source = ConsExceptionType.Self)]
        [ProductCPVersion(Product = ProductFamily.WAVE)]
        [ReferSet("DMR3Systems", Optional = true)]
        [HostNode(NodeInteraction.Valid, "Record")]
        public static bool DMR3SiteSelectionSites_RecordValid(INode self)
        {
            return SiteSelectionSitesRecordValid(self, ProductFamily.WAVE);
        }

        [HostNode(NodeInteraction.Valid, "Record")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.DMR3_MOTOTRBO | ProductFamily.MNIS | ProductFamily.DMR3_NONE_MOTOTRBO)]
        public static bool DMR3SiteSelectionSites_MNIS_RecordValid(INode self)
        {
            return SiteSelectionSitesRecordValid(self, ProductFamily.MNIS);
        }

        /// <summary>
        /// The node two parents up is the owning site selection record. isValid becomes true only
        /// when both the system and the site references resolve; any missing link ends in
        /// DMR_SITE_NEED_SITE.
        /// </summary>
        private static bool SiteSelectionSitesRecordValid(INode self, ProductFamily productfamily)
        {           
            var isValid = false;
                     
            var ss = self.Parent.Parent as IRecord;
            var sysref = (ss["SS_SYSTEM"]) as IRefField;
            var sys = sysref.SelRecord;

            if (sys != null)
            {
                var siteRefField = (self as IRecord)["DSS_SITE"] as IRefField;
                var site = siteRefField.SelRecord;

                if (site != null)
                {
                    isValid = true;
                    var slist_type = (site.GetField("SLIST_TYPE") as IListField).Value;

                    // Type errors return at once, so a row reports a single error rather than also
                    // reporting the need-site error.
                    if (productfamily.Equals(ProductFamily.WAVE) && slist_type == SLIST_TYPE_Lov.GWSITE.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR_SITE_GW_CANNOT_SELECTED);
                        return false;
                    }

                    if (productfamily.Equals(ProductFamily.MNIS) && slist_type == SLIST_TYPE_Lov.RFSITE.Key ||
                        productfamily.Equals(ProductFamily.DMR3_NONE_MOTOTRBO) && slist_type == SLIST_TYPE_Lov.RFSITE.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR_SITE_RF_CANNOT_SELECTED);
                        return false;
                    }
                }
            }

            if (isValid)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.DMR_SITE_NEED_SITE);
            return false;
        }

        [ConsException(Source = ConsExceptionType.Self | ConsExceptionType.LowerReference)]
        [ProductCPVersion(Product = ProductFamily.WAVE)]
        [ReferSet("DMR3Sites")]
        [ReferSet("DMR3Systems")]
        [HostNode(NodeInteraction.Valid, "RecSet")]
        public static bool DMR3SiteSelectionSites_RecordSetValid(INode self)
        {
            var recset = self as IRecSet;

            // An empty set fails before the system lookup.
            if (recset.Count() == 0)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3_SITE_NO_DMR3_SITE_SELECTION_ITEM);
                return false;
            }

            // At set level the selection record is one parent up, whereas the record-level check
            // goes up two.
            var ss = self.Parent as IRecord;
            var sysref = (ss["SS_SYSTEM"]) as IRefField;
            var sys = sysref.SelRecord;

            if (sys != null)
            {
                var dmr3sites = (sys).GetRecSetFromSelf("DMR3Sites");

                // The warning is raised only when none of the system's sites are referenced from
                // any DMR3SiteSelectionSites field, and it is cleared otherwise. It does not make
                // the set invalid.
                if (dmr3sites.All(a => !a.ListAllReferFieldsInSet("DMR3SiteSelectionSites").Any()))
                {
                    self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.DMR3_SITE_NO_SITE_FROM_SYSTEM_IN_SITE_SELECTION);
                } else
                {
                    self.UnRegisterConcreteMessage();
                }

                // Rows whose sites use plans aliased "A" and "B" give two names and fail; rows
                // whose sites all use "A" give one name and pass.
                if (GetOriginalChannelPlanNames(recset, dmr3sites).Count() > 1)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3_SITE_SELECTION_CONTAINS_MULTIPLE_CHANNEL_PLANS);
                    return false;
                }
            }
           
            return true;
        }

        /// <summary>
        /// Rows are matched to sites by the integer site IDs DSS_SITEID and SLIST_SITEID, not by
        /// reference. Sites with no channel plan selected are skipped, and duplicate aliases
        /// collapse through Distinct.
        /// </summary>
        private static IEnumerable<string> GetOriginalChannelPlanNames(IRecSet ss, IRecSet dmr3Sites)
        {
            var siteSelectionChannelPlanIds = ss.Select(x => (x["DSS_SITEID"] as IIntegerField).Value);

            return dmr3Sites
                .Where(x => siteSelectionChannelPlanIds.Any(ssCp => ssCp == (x["SLIST_SITEID"] as IIntegerField).Value))
                .Where(x => (x["DMR3_CHAN_PLAN_LIST"] as IRefField).SelRecord != null)
                .Select(x => ExtractChannelPlanName(x)).Distinct();
        }

        /// <summary>
        /// The result is the alias string of the channel plan record that the site references.
        /// Callers must first filter out sites with no selected plan.
        /// </summary>
        private static string ExtractChannelPlanName(IRecord x)
        {
            return ((((x["DMR3_CHAN_PLAN_LIST"] as IRefField).SelRecord) as INodeSet)
                        ["FLXCHANPLANLISTDLH_LIST_ALIAS"] as IStrField).Value;
        }
    }

    [ConstraintSettingClass("DMR3SiteSelectionSites", ConstraintLevel.Object)]
    public static class DMR3SiteSelectionSites_Internal
    {
        [ProductCPVersion(Product = ProductFamily.DMR3_MOTOTRBO | ProductFamily.MNIS | ProductFamily.DMR3_NONE_MOTOTRBO)]
        [HostNode(NodeInteraction.Valid, "RecSet")]
        public static bool DMR3SiteSelection_MNISItemValid(INode self)
        {
            // Zero rows fail as well, so exactly one row is required.
            if((self as IRecSet).Count() != 1)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3_SITE_ONLY_ONE_SS_SUPPORTED_IN_VEDIOS_PERSONALITY);
                return false;
            }

            return true;
        }
    }
}
