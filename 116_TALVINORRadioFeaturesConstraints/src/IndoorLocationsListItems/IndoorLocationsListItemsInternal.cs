/*
 * Validates an indoor-location anchor's UUID field, accepting it only when it holds exactly 32
 * characters and otherwise raising the anchor format error.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.Constraints.IndoorLocationsListItems
{
    [ConstraintSettingClass("IndoorLocationsListItems", ConstraintLevel.InternalConstraint)]
    public static class IndoorLocationsListItemsInternal
    {
        private const string ILANCHORDLL_AnchorMacAddressFullName = "ILANCHORDLL_ANCHORUUID";
        private const int ILANCHORDLL_ANCHORUUID_MaxLen = 32;

        [HostNode("Valid", ILANCHORDLL_AnchorMacAddressFullName)]
        public static bool ILANCHORDLL_ANCHORUUID_Valid(INode self)
        {
            if (!String.IsNullOrEmpty(self.GetSiblingNotNull<IStrField>(ILANCHORDLL_AnchorMacAddressFullName).Value))
            {
                // The length must equal the constant, not merely stay under it: 32 characters
                // pass, while 31 or 33 fall through to the error.
                if (self.GetSiblingNotNull<IStrField>(ILANCHORDLL_AnchorMacAddressFullName).Value.Length.Equals ( ILANCHORDLL_ANCHORUUID_MaxLen))
                {
                    return true;
                }
            }

            // Null and empty values also end up here.
            self.SendInvalidError(CPSErrorCodes.CONSTRAINT_ERROR_INDOOR_LOCATION_ANCHOR_MAC_FORMAT_ERROR);
            return false;
        }
    }
}
