/*
 * Constraint hooks for the internal ConventionalPersonality level, each bound by HostNode
 * attributes to a node and a check kind. The two item-value validators both watch CP_ARSPLUS and
 * reject only the ARS_SYS_SITE_CHANGE key, each under its own channel and feature conditions. Each
 * rejection sends an error code through SendInvalidError before returning false. The editability
 * hook makes the GPS revert fields depend on the CP_ARSPLUS setting.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class Ars
    {
        [HostNode("Valid_ItemValue", "CP_ARSPLUS")]
        public static bool ARS_ValidItemValue(INode self, string value)
        {
            // The field is cast once and reused for both the LCP and CPC channel checks.
            var field = self.Cast<IField>();
            if (field.IsInLcpChannel())
            {
                // The LCP alerts flag is read only for LCP channel fields, so other channels skip
                // this lookup.
                var disable = self.IsBoolFieldDisabled(ConventionalPersonalityXPath.CP_LCPALATRM);
                if (value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key && disable)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_ARSPLUS_ARS_SYS_SITE_CHANGE_CAN_NOT_BE_SELECTED_WHEN_LCP_ALERTS_FEATURE_IS_DISABLED);
                    return false;
                }
            }
            // This check runs whether or not the LCP branch ran; for example, ARS_SYS_SITE_CHANGE
            // on a CPC channel is rejected even with LCP alerts enabled.
            if (value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key && field.IsInCpcChannel())
            {
                self.SendInvalidError(CPSErrorCodes.CP_ARSPLUS_ARS_SYS_SITE_CHANGE_CAN_NOT_BE_SELECTED_WHEN_CHANNEL_TYPE_IS_CONVENTIONAL);
                return false;
            }
            return true;
        }

        [HostNode("Valid_ItemValue", "CP_ARSPLUS")]
        public static bool ARS_ValidItemValue_Ex(INode self, string value)
        {
            // All three conditions must hold, and the cast with the digital channel test runs
            // last, only when the first two already hold.
            if (value.EqualsOrdinal(CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key)
                && self.IsBoolFieldDisabled(ConventionalPersonalityXPath.CP_MLTSTPSNLTIND)
                && self.Cast<IField>().IsInDigitalChannel())
            {
                self.SendInvalidError(CPSErrorCodes.CP_ARSPLUS_ARS_SYS_SITE_CHANGE_CAN_NOT_BE_SELECTED_WHEN_MULTIPLE_SITE_IS_DISABLED);
                return false;
            }
            return true;
        }

        [HostNode("Editable", ConventionalPersonalityXPath.CP_GPSRVRTPERSIT)]
        [HostNode("Editable", ConventionalPersonalityXPath.CP_GPSRVRTPERSIT_Zone)]
        public static bool GPSRevert_Editable(INode self)
        {
            // The result comes from comparing the CP_ARSPLUS list field with its DISABLED key, so
            // both GPS revert nodes share one editability rule.
            return self.ListFieldIsNullOrNotEquals("CP_ARSPLUS", CP_ARSPLUS_Lov.DISABLED.Key);
        }
    }
}
