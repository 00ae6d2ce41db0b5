/*
 * Range checks for the preferred-site site ID and system ID, each bound to its own field. A value
 * outside the inclusive range sends a field-specific error code through SendInvalidError and
 * returns false.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using ASTRO.RadioFeatures.Constraints;
using ASTRO.RadioFeatures.Consts;
using Common.RadioFeatures.Consts;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.CustomException;
using System.Linq;

namespace Common.RadioFeatures.Constraints.CommonTypeIITrunkingPersonality
{
    [ConstraintSettingClass("CommonTypeIITrkPreferredSite", ConstraintLevel.BindingReferRecord)]
    public static class CommonTypeIITrkPreferredSite_Internal
    {
        /// <summary>
        /// Validation is done to Prefsite site ID if the value ranges from 1 - 64.
        /// </summary>
        /// <param name="self">Node's Instance</param>
        [HostNode("Valid", "TrkPerPreferredSitesSiteID_A9151")]
        public static bool conValidateSiteIDRangeBasedOnProtocolType(INode self)
        {
            IIntegerField prefSiteID = self as IIntegerField;
            // Both bounds are inclusive: 1 and 64 pass, while 0 and 65 send
            // INVALID_PREFSITE_SITEID_RANGE.
            if (prefSiteID.Value >= 1 && prefSiteID.Value <= 64)
            {
                return true;
            }
            else
            {
                // The error code is sent before false is returned, so the host receives both the
                // code and the failed result.
                self.SendInvalidError(CPSErrorCodes.INVALID_PREFSITE_SITEID_RANGE);
                return false;
            }
        }

        /// <summary>
        /// Validation is done to Prefsite system ID if the value ranges from 0 - 65534.
        /// </summary>
        /// <param name="self">Node's Instance</param>
        [HostNode("Valid", "TrkPerPreferredSitesSystemID_A19466")]
        public static bool conValidateRangeForPrefSiteSystemIDBasedOnSystemType(INode self)
        {
            IIntegerField prefSiteSystemID = self as IIntegerField;
            // Values 0 through 65534 pass; 65535 and any negative value send
            // INVALID_PREFSITE_SYSTEMID_RANGE.
            if (prefSiteSystemID.Value >= 0 && prefSiteSystemID.Value <= 65534)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_PREFSITE_SYSTEMID_RANGE);
                return false;
            }
        }
    }
}
