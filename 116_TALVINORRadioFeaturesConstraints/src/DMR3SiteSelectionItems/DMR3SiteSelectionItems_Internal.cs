/*
 * Limits the total number of DMR3SiteSelectionSites rows across every site selection record in the
 * set to 2000, for the listed product families.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;


namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    [ConstraintSettingClass("DMR3SiteSelectionItems", ConstraintLevel.Object)]
    public static class DMR3SiteSelectionItems_Internal
    {
        [ConsException(Source = ConsExceptionType.Self)]
        [ProductCPVersion(Product = ProductFamily.WAVE, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.RM | ProductFamily.CPS | ProductFamily.DMR3_MOTOTRBO | ProductFamily.MNIS | ProductFamily.DMR3_NONE_MOTOTRBO)]
        [HostNode(NodeInteraction.Valid, "RecSet")]
        public static bool DMR3SiteSelectionItems_Valid_SU(INode self)
        {
            var count = 0;
            const int max = 2000;

            // The running total is checked after each record, so the error is raised at the first
            // record that pushes it over. For example, 1500 rows followed by 600 rows fails at the
            // second record, and exactly 2000 passes.
            foreach (IRecord ss in self as IRecSet)
            {
                var ssi = ss.GetRecSetFromSelf("DMR3SiteSelectionSites");
                count = count + ssi.Count();
                if(count > max)
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3_SITE_FILTER_TABLE_AT_2000);
                    return false;
                }
            }

            return true;
        }

    }

}
