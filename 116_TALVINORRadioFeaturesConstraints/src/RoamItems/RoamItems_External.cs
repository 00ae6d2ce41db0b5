/*
 * Checks a zone-item record chosen for SSP_CNVPERCOMP. The record must point to a
 * ConventionalPersonality record that exists and has its CP_MLTSTPSNLTIND flag set. Each failed
 * check sends its own error code and returns false, so the first failure ends the checks.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.RoamItems
{
    [ConstraintSettingClassAttribute("RoamListItems", ConstraintLevel.ExternalOperation)]
    public static class RoamItems_External
    {
        [HostNode("Valid_Record", "SSP_CNVPERCOMP")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool SSP_CNVPERCOMP_Valid(INode self, IRecord record)
        {
            // The reference type is checked before the personality is looked up, so a zone item
            // that points to another kind of personality gets ERR_CPS_SSCPERSTYPE rather than a
            // lookup error.
            if (((record.GetField("ZP_PERSIT") as IRefField).GetRefSetNameOfRefField()) != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_SSCPERSTYPE);
                return false;
            }

            IRecord referedPersonality = record.GetReferPerosnalityOfZoneItem();
            if(null == referedPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.DB_CPS_ZONEREFPERSONALITYNOTEXIST);
                return false;
            }

            IBoolField isStopAndProceed = referedPersonality.GetField("CP_MLTSTPSNLTIND") as IBoolField;
            // A missing CP_MLTSTPSNLTIND field is treated the same as a false flag, and both give
            // the same error.
            if(null == isStopAndProceed || false == isStopAndProceed.Value)
            {
                self.SendInvalidError(CPSErrorCodes.DB_CPS_CPMULTISTOPANDPROCEEDIND);
                return false;
            }

            return true;
        }
    }
}
