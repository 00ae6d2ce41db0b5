using System;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.Talkgroups
{
    [ConstraintSettingClass("Talkgroups", ConstraintLevel.External)]
    public static class TalkgroupsExternal
    {
        /// <summary>
        /// "All Wide Area Talkgroups" field's Editable constraint.
        /// </summary>
        /// <param name="self">
        /// the field node.
        /// </param>
        /// <returns>
        /// true for Editable;false for gray.
        /// </returns>
        [ReferSetAttribute("LinkEstablishment")]
        [HostNode("Editable", "BR_LCPRPTRAWATEN")]
        public static bool AllWideAreaTalkgroups_Editable(INode self)
        {
            // Only the first LinkEstablishment record is read, so the record set must hold at
            // least one record or the indexer fails.
            INode linkEstablishmentRecord =
                self.GetRecSetOfTopLevel("LinkEstablishment")[0];
            String mtstrepeatertype =
                linkEstablishmentRecord.GetFieldNotNull<IListField>("MTST_REPEATERTYPE").Value;
            // Editable only when the repeater type is the MSCONTROLLER list entry; every other
            // repeater type leaves the field grayed.
            if (mtstrepeatertype == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// AllWideAreaTalkgroups_Visible.
        /// </summary>
        /// <param name="self">
        /// the field node.
        /// </param>
        /// <returns>
        /// true for "Visible" ; false for "Hidden".
        /// </returns>
        [ReferSetAttribute("Radios")]
        [ReferSetAttribute("DeviceInfo")]
        [ReferSetAttribute("VirtualRadioModel")]
        [HostNode("Applicable", "BR_LCPRPTRAWATEN")]
        [HostNode("Visible", "BR_LCPRPTRAWATEN")]
        public static bool AllWideAreaTalkgroups_Visible(INode self)
        {
            // Visibility and applicability depend on the device model alone, not on the repeater
            // type used for editability.
            return DeviceRelatedUtil.Is32MRepeater(self);
        }  
    }
}
