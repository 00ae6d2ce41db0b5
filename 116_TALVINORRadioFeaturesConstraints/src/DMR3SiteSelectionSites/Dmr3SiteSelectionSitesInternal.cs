using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionSites
{
    /// <summary>
    /// Internal-level rule for the same DMR3SiteSelectionSites setting.
    /// </summary>
    [ConstraintSettingClass("DMR3SiteSelectionSites", ConstraintLevel.Internal)]
    public static class Dmr3SiteSelectionSitesInternal
    {
        /*a.	CONSISTENCY should be valid only when the RS has exactly one value, else it should be invalid.
        """"Multiple-MNIS systems"""" must be configured if the backhaul is MNIS, please enable only one MNIS system or disable MNIS enabled for the selected PBA backhaul."""
        */
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.Apx | ProductFamily.ApxN | ProductFamily.APXNEXT)]
        public static bool DMR3SiteSelection_MNISItemValid(INode self)
        {
            // Exactly one record is required. An empty set fails just as two or more records do.
            var count = self.Cast<IRecSet>().Count();
            if (count != 1)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SiteSelection_MNISItemError);
                return false;
            }

            return true;
        }
    }
}
