/*
 * Keeps the decoder tone duration range ordered by clamping whichever bound is being set, so the
 * minimum never ends above the maximum.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.Helpers;

namespace TALVINOR.RadioFeatures.Constraints.UserDefined5ToneListItems
{
    [ConstraintSettingClass("UserDefined5ToneListItems", ConstraintLevel.Internal)]
    public static class UserDefined5ToneListItems_Internal
    {
        [HostNodeAttribute("PassiveValueSetter", "S5USRDEFSIGSTD_DECMINDUR")]
        public static void DecoderMinimumToneDuration_ms_ValueSetter(INode self)
        {
            IIntegerField Sib = self.GetSibling("S5USRDEFSIGSTD_DECMAXDUR") as IIntegerField;
            IIntegerField selfField = self as IIntegerField;

            // Example: a minimum of 80 with a maximum of 60 pulls the minimum down to 60. Equal
            // values are left alone.
            if (Sib.Value < selfField.Value)
            {
                selfField.Value = Sib.Value;
            }
        }

        [HostNodeAttribute("PassiveValueSetter", "S5USRDEFSIGSTD_DECMAXDUR")]
        public static void DecoderMaximumToneDuration_ms_ValueSetter(INode self)
        {
            IIntegerField Sib = self.GetSibling("S5USRDEFSIGSTD_DECMINDUR") as IIntegerField;
            IIntegerField selfField = self as IIntegerField;

            // Mirror case: a minimum of 80 with a maximum of 60 lifts the maximum to 80, so the
            // bound being set is the one that yields.
            if (Sib.Value > selfField.Value)
            {
                selfField.Value = Sib.Value;
            }
        }
    }
}
