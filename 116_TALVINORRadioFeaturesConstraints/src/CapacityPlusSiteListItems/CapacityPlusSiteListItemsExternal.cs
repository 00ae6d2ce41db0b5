using BL.Core.Interface;
using System.Linq;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteListItems
{
    [ConstraintSettingClass("CapacityPlusSiteListItems", ConstraintLevel.External)]
    public static class CapacityPlusSiteListItemsExternal
    {
        /// <summary>
        /// VoiceAnnouncementFile_edit(self)
        /// Editable:
        ///   VA records exist and the announcement type is VA: LCPSTLST_VAFLIT is editable
        ///   Otherwise: LCPSTLST_VAFLIT is grey out(not editable), value remains the same.
        /// e.g.
        ///   Trunked A > System > [system name] > CPlusSystem > SystemLocalList > SystemLocalList > LCPSTLST_VAFLIT
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.LCPSTLST_VAFLIT)]
        [ReferSet(Program.All, "VoiceAnnouncement")]
        [ReferSet(Program.All, "VoiceAnnouncementListItems", Optional = true)]
        public static bool VoiceAnnouncementFile_edit(INode self)
        {
            // Both the top-level set and its first record may be missing. A null anywhere in the
            // chain makes the result false.
            var vaTopLevelSet = self.GetRecSetOfTopLevel("VoiceAnnouncement");
            var result = (vaTopLevelSet?[0].GetChild("VoiceAnnouncementListItems") as
                IRecSet)?.Any() == true;

            // If no announcement type field is present, the result depends only on whether voice
            // announcement records exist. A type other than VA always disables the field.
            if (vaTopLevelSet?[0].GetField("VAC_ANNOUNCEMENTTYPE") is IListField typeNode)
            {
                if (typeNode.Value != VAC_ANNOUNCEMENTTYPE_Lov.VA.Key)
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
