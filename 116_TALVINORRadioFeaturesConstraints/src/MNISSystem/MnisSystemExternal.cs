/*
 * Marks the system record set as used only when FieldValueRelatedUtil.MNISEnable returns true. It
 * applies to the product family named in its version attribute and refers to the DMR3Systems set
 * optionally.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;


namespace TALVINOR.RadioFeatures.Constraints.MNISSystem
{
    [ConstraintSettingClass("MNISSystem", ConstraintLevel.External)]
    public static class MnisSystemExternal
    {
        #region MNIS_SYSTEM_CONFIGURATION

        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.DIGITAIL_TWO_WAY_RADIO)]
        public static bool MNISSystem_Applicable(INode self)
        {
            return FieldValueRelatedUtil.MNISEnable(self);
        }

        #endregion
    }
}
