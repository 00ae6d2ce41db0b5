/*
 * Packs the MNIS Site ID from the DMR3 configuration. DataMNISSYS_SITE_ID walks the sites of the
 * first DMR3System and writes the SLIST_SITEID of the first one marked selected in the first
 * DMR3SiteSelection item, throwing when none is. VoiceMNISSYS_SITE_ID runs that same search only
 * when DMR3SYS_MNISENABLE is true in the first MNISSystem record.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /// <summary>
    /// Read/Pack BLValueConverter for MNIS Site ID
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_SITE_ID", ProductFamily.MOTOTRBO, "")]
    public class VoiceMNISSYS_SITE_ID : DataMNISSYS_SITE_ID
    {
        public override void Pack(IField dlField)
        {
            var mnisEnableValue = ((dlField as INodePath).GetRecSetOfTopLevel("MNISSystem")[0]
                as INodePath).GetField("DMR3SYS_MNISENABLE") as IBoolField;

            // With MNIS disabled, Pack returns without writing, so the field keeps whatever CP
            // value it already had.
            if (!mnisEnableValue.Value)
            {
                return;
            }

            base.Pack(dlField);
        }
    }

    [BLValueConverter("MNISSystem", "MNISSYS_SITE_ID", (ProductFamily)1024, "")]
    public class DataMNISSYS_SITE_ID : PackOnlyConverter
    {
        /// <summary>
        /// Pack the SLIST_SITEID of the Site selected in the DMR3Site as the MNIS Site ID
        /// </summary>
        public override void Pack(IField dlField)
        {
            var dmr3Systems = (dlField as INodePath).GetRecSetOfTopLevel("DMR3Systems");
            var siteSelectionItemRecSet = ((dlField as INodePath).GetRecSetOfTopLevel("DMR3SiteSelection")[0] as INodePath)
                .GetRecSetFromSelf("DMR3SiteSelectionItems");

            // The same message is thrown when either the systems or the site selection items are
            // empty.
            if (!dmr3Systems.Any() || !siteSelectionItemRecSet.Any())
            {
                throw new System.Exception("there must be one DMR3System for MNIS");
            }

            var siteRecSet = (dmr3Systems[0] as INodePath).GetRecSetFromSelf("DMR3Sites");
            var siteSelectionSitesRecSet = (siteSelectionItemRecSet[0] as INodePath).GetRecSetFromSelf("DMR3SiteSelectionSites");
            foreach (var site in siteRecSet)
            {
                // Sites are matched to selection entries through the DSS_SITE reference holding
                // the site's UUID; a site with no entry or an unselected entry is skipped, and
                // site order decides which selected site wins.
                var siteSelection = siteSelectionSitesRecSet.FirstOrDefault(a => (a.GetField("DSS_SITE") as IRefField).Value == site.UUID);
                if (siteSelection != null && (siteSelection["DSS_ISSELECTED"] as IBoolField).Value == true)
                {
                    dlField.CPValue = ((site as INodeSet)["SLIST_SITEID"] as IIntegerField).Value;
                    return;
                }
            }

            throw new System.Exception("there is no site selected for MNIS");
        }
    }
}
