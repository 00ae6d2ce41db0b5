/*
 * Decides when the BR_LCPRPTRAWATEN node may be edited and when it is shown and applicable. Each
 * rule is a static predicate bound to the node by HostNode attributes, and it reads the top-level
 * record sets that ReferSet names.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Talkgroups
{
    /// <summary>
    /// Constraint of Talkgroups.
    /// </summary>
    [ConstraintSettingClass("Talkgroups", ConstraintLevel.Radio_Feature)]
    public static class Talkgroups_External
    {
        /// <summary>
        /// Conditional editable on BR_LCPRPTRAWATEN.
        /// </summary>
        /// <param name="self">a BR_... node.</param>
        [HostNode("Editable", "BR_LCPRPTRAWATEN")]
        [ReferSet("LinkEstablishment")]
        public static bool AllWideAreaTalkgroups_Editable(INode self)
        {
            // The node is editable only when the first LinkEstablishment record has repeater type
            // MSCONTROLLER. The set is indexed at 0, so it must hold a record.
            if (((IListField)self.GetRecSetOfTopLevel("LinkEstablishment")[0].GetField(MTST_Base.FD_MTST_REPEATERTYPE)).Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Conditional visibility of BR_LCPRPTRAWATEN.
        /// </summary>
        /// <param name="self">a BR_... node.</param>
        [HostNode("Applicable", "BR_LCPRPTRAWATEN")]
        [HostNode("Visible", "BR_LCPRPTRAWATEN")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        public static bool AllWideAreaTalkgroups_Visible(INode self)
        {
            IRecSet radioRecSet = self.GetRecSetOfTopLevel("Radios");
            IRecSet virtualRadioRecSet = self.GetRecSetOfTopLevel("VirtualRadioModel");

            // Visibility and applicability share one result, which DeviceRelatedUtil computes from
            // the Radios and VirtualRadioModel sets.
            return DeviceRelatedUtil.Is32MRepeater(radioRecSet, virtualRadioRecSet);
        }
    }
}
