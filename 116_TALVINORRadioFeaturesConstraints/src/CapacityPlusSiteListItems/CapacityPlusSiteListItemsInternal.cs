/*
 * Holds two rules for site list items. The per-site RSSI threshold is editable only when the
 * enable flag three levels up is set. A site ID is valid only if no other record in the same
 * record set uses it.
 */
using BL.Core.Interface;
using System.Linq;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteListItems
{
    [ConstraintSettingClass("CapacityPlusSiteListItems", ConstraintLevel.Internal)]
    public static class CapacityPlusSiteListItemsInternal
    {
        /// <summary>
        /// Editable for LCPSTLST_LCPPERSITERSSITHRESHOLD
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.LCPSTLST_LCPPERSITERSSITHRESHOLD)]
        [ReferSet(Program.All, "CapacityPlusSiteList")]
        public static bool RSSIThreshold_dBm_edit(INode self)
        {
            // Climbs exactly three parents to reach the node that holds the enable flag; placing
            // this field at another depth would make the lookup use the wrong node.
            return self.Parent.Parent.Parent.GetFieldNotNull<IBoolField>(CONSTCONSTANTS.LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE).Value;
        }

        [HostNode(ProgramModes.All, ConstraintType.Valid, CONSTCONSTANTS.LCPSTLST_SITEID)]
        [ReferSet(Program.All, "CapacityPlusSiteList")]
        public static bool LCPSTLST_SITEID_Valid(INode self)
        {
            var newSiteID = self.GetSiblingNotNull<IIntegerField>(CONSTCONSTANTS.LCPSTLST_SITEID).Value;
            // The edited record is counted too, so only a count above one is a duplicate: with
            // site IDs 3, 5, 5 the count for 5 is 2 and the error is raised.
            if (self.Parent.RecSet.Count(r =>
                    (((INodeSet) r)[CONSTCONSTANTS.LCPSTLST_SITEID] as IIntegerField)?.Value == newSiteID) > 1)
            {
                self.SendInvalidError(CPSErrorCodes.CAPACITYPlUS_SITENAMEEXIST_29935);
                return false;
            }

            return true;
        }
    }
}
