/*
 * Walks each record of the host record set, adds up the DMR3SiteSelectionSites child records under
 * each one, and reports an invalid error as soon as the running total exceeds 2000. It returns
 * true otherwise.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    [ConstraintSettingClass("DMR3SiteSelectionItems", ConstraintLevel.Internal)]
    public static class Dmr3SiteSelectionItemsInternal
    {
        /*a.	CONSISTENCY should be valid only when no of Ss_dmr3_sel_items is at most 2000 else it should be invalid.
        """This version supports configuring only 2000 sites via SU"".
        */
        [HostNode("Valid", "RecSet")]
        [ConsException(Source = ConsExceptionType.REF_FIELDS)]
        [ProductCPVersion(Product = ProductFamily.ASTRO, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.ASTRO2026)]
        [ProductCPVersion(Product = ProductFamily.ASTRO_MC)]
        public static bool DMR3SiteSelectionItems_Valid_SU(INode self)
        {
            var count = 0;
            foreach (var record in self.Cast<IRecSet>())
            {
                var childNodeSet = record.GetRecSetFromSelf("DMR3SiteSelectionSites").Cast<IRecSet>();
                count += childNodeSet.Count();
                // The check runs inside the loop, so it stops early. With 1500 sites under the
                // first record and 600 under the second, the count reaches 2100 and it returns
                // false without reading later records. Exactly 2000 passes.
                if (count > 2000)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionItems_Valid_SU_Error);
                    return false;
                }
            }

            return true;
        }
    }
}
