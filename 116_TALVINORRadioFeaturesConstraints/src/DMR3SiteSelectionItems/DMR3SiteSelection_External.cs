/*
 * Marks the DMR3SiteSelection record set as used only when FieldValueRelatedUtil.MNISEnable
 * returns true for the node, for the two DMR3 product families.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    [ConstraintSettingClass("DMR3SiteSelection", ConstraintLevel.InterRow)]
    public static class DMR3SiteSelection_External
    {
        [ProductCPVersion(Product = ProductFamily.DMR3_MOTOTRBO)]
        [ProductCPVersion(Product = ProductFamily.DMR3_NONE_MOTOTRBO)]
        [ReferSet("MNISSystem", Optional = true)]
        [HostNode("PackPBAUsed", "RecSet")]
        public static bool DMR3SiteSelection_Applicable(INode self)
        {
            return FieldValueRelatedUtil.MNISEnable(self);
        }
    }
}
