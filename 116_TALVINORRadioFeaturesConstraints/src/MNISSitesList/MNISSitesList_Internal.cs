/*
 * Rejects choosing the none entry for a site list's DMR3 system: the candidate key is compared
 * with the none key, the dedicated error is sent and false is returned, while every other key is
 * accepted.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.MNISSitesList
{
    [ConstraintSettingClass("MNISSitesList", ConstraintLevel.Internal)]
    public static class MNISSitesList_Internal
    {
        [HostNode(NodeMission.Valid_PrependValue, Nodes.MNISSITELST_DMR3SYSTEM)]
        public static bool MNISSitesList_DMR3System_Valid(INode self, string item)
        {
            if (item == MNISSITELST_DMR3SYSTEM_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.MNISSitesList_DMR3System_None);
                    return false;
            }

            return true;
        }
    }
}
