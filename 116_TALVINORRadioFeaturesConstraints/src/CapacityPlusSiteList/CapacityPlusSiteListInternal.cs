/*
 * Makes the site list's LCPSTLST_GDSRRITHSHD field editable only while the sibling per-site RSSI
 * threshold enable flag is off.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface.Enums;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteList
{
    [ConstraintSettingClass("CapacityPlusSiteList", ConstraintLevel.Internal)]
    public static class CapacityPlusSiteListInternal
    {
        /// <summary>
        /// Editable for LCPSTLST_GDSRRITHSHD 
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [ProductCPVersion(ProductFamily.Tait, Version = "08.02.00")]
        [ProductCPVersion(ProductFamily.Mototrbo, Version = "12.05.00")]
        [ProductCPVersion(ProductFamily.Vertex)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.LCPSTLST_GDSRRITHSHD)]
        public static bool RSSIThreshold_dBm_edit(INode self)
        {
            // The site list items read the same enable flag with the opposite sense, so turning it
            // on unlocks the per-site threshold and locks this field.
            return !self.GetSiblingNotNull<IBoolField>(CONSTCONSTANTS.LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE).Value;
        }
    }
}
