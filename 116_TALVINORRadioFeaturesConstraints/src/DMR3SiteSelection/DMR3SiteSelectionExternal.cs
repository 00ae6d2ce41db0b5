using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelection
{
    /// <summary>
    /// Decides whether the site-selection node is shown; the existing note gives the rule, and the
    /// check itself is delegated to FieldValueRelatedUtil.MNISEnable.
    /// </summary>
    [ConstraintSettingClass("DMR3SiteSelection", ConstraintLevel.Normal)]
    public static class Dmr3SiteSelectionExternal
    {
        /*1.  IF RECORD_SET.PackPBAUsed field value CONTAINS "MN_IS" value IN set THEN
                show node in view
             ELSE
                hide node in view
        */

        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("MNISSystem", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.Apx)]
        [ProductCPVersion(Product = ProductFamily.APXNEXT)]
        public static bool DMR3SiteSelection_Applicable(INode self)
        {
            // The MNISSystem set is optional here, so the result must not depend on that set
            // existing.
            return FieldValueRelatedUtil.MNISEnable(self);
        }
    }
}
