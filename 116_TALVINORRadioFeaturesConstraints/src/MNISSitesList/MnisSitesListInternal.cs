/*
 * Rejects NONE as the system chosen for a site list and sends the undefined-system error.
 * MnisSitesExternal reads this same field and only follows a selection that is not NONE.
 */
using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;


using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.MNISSitesList
{
    [ConstraintSettingClass("MNISSitesList", ConstraintLevel.Internal)]
    public static class MnisSitesListInternal
    {
        #region MNIS_SITE_LIST

        [HostNode("Valid_PrependValue", "MNISSITELST_DMR3SYSTEM")]
        public static bool MNISSitesList_DMR3System_Valid(INode self, string item)
        {
            // Every key other than NONE returns true without a message.
            if (item == MNISSITELST_DMR3SYSTEM_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_DMR3_SYSTEM_UNDEFINED_NOT_ALLOWED);
                return false;
            }
            return true;
        }
        #endregion
    }
}
