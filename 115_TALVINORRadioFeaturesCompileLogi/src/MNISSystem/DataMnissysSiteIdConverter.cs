/*
 * Packs the MNIS site ID from the first DMR3 system. It walks that system's sites in order and
 * stops at the first one whose entry in the first site selection is marked selected, then copies
 * that site's SLIST_SITEID into the CP value. It throws if nothing is selected, and unpacking is
 * not supported.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_SITE_ID", ProductFamily.MNIS)]
    public class DataMnissysSiteIdConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            var dmr3System = dlField.GetRecSetOfTopLevel("DMR3Systems");
            // Element 0 of DMR3SiteSelection is read before the check below, so that check covers
            // the system set and the selection's item set.
            var dmr3SiteSelection = dlField.GetRecSetOfTopLevel("DMR3SiteSelection")[0].GetRecSetFromSelf("DMR3SiteSelectionItems");
            if (!dmr3System.Any() || !dmr3SiteSelection.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.MNISMustHaveOneDMR3System, "There must be one DMR3System for MNIS");
            }
            var dmr3System0Sites = dmr3System[0].GetRecSetFromSelf("DMR3Sites");
            var dmr3Selection0Sites = dmr3SiteSelection[0].GetRecSetFromSelf("DMR3SiteSelectionSites");

            foreach (var site in dmr3System0Sites)
            {
                // A selection entry belongs to a site when its DSS_SITE reference holds the site's
                // UUID. A site with no such entry counts as unselected.
                var enabledSite = dmr3Selection0Sites.FirstOrDefault(selection => selection.GetFieldNotNull<IRefField>("DSS_SITE").Value == site.UUID);
                var isSelected = enabledSite != null && enabledSite["DSS_ISSELECTED"].Cast<IBoolField>().Value;
                if (isSelected)
                {
                    dlField.CPValue = site["SLIST_SITEID"].Cast<IIntegerField>().Value;
                    return;
                }
            }
            // Reached when no site is selected, and also when the first system has no sites. The
            // one-system error code is reused here.
            throw new LegacyCommonException(CommonErrorCode.MNISMustHaveOneDMR3System, "There is no site selected for MNIS");
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
