/*
 * Rejects NONE as a value offered for a site entry and sends the undefined-site error, so each
 * accepted site value names a defined site.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using SharedUtility;


namespace TALVINOR.RadioFeatures.Constraints.MNISSites
{
    [ConstraintSettingClass("MNISSites", ConstraintLevel.Internal)]
    public static class MnisSitesInternal
    {
        #region MNIS_SITE_TABLE

        [HostNode("Valid_PrependValue", "MNISSITE_SITE")]
        public static bool MNISSITE_SITE_validPrepend(INode self,string item)
        {
            // Runs before the value is accepted; every key other than NONE passes unchanged.
            if(item==MNISSITE_SITE_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_DMR3_SITE_UNDEFINED_NOT_ALLOWED);
                return false;
            }
            return true;
        }

        #endregion
    }
}
