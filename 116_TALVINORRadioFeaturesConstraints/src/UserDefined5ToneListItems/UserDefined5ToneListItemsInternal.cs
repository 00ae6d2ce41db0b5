/*
 * Passive setters that keep the decoder minimum tone duration no greater than the maximum,
 * whichever of the two fields changes.
 */
namespace TALVINOR.RadioFeatures.Constraints.UserDefined5ToneListItems
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;

    [ConstraintSettingClassAttribute("UserDefined5ToneListItems", ConstraintLevel.CSC)]
    public static class UserDefined5ToneListItemsInternal
    {
        [HostNodeAttribute("PassiveValueSetter", "S5USRDEFSIGSTD_DECMINDUR")]
        public static void DecoderMinimumToneDuration_ms_ValueSetter(INode self)
        {
            IIntegerField maxDuration = self.GetSiblingNotNull<IIntegerField>("S5USRDEFSIGSTD_DECMAXDUR");
            IIntegerField current = self.Cast<IIntegerField>();
            // The minimum is pulled down rather than the maximum raised. With a maximum of 40 and
            // a minimum set to 60, the minimum becomes 40.
            if (maxDuration.Value < current.Value)
            {
                current.Value = maxDuration.Value;
            }
        }

        [HostNodeAttribute("PassiveValueSetter", "S5USRDEFSIGSTD_DECMAXDUR")]
        public static void DecoderMaximumToneDuration_ms_ValueSetter(INode self)
        {
            IIntegerField minDuration = self.GetSiblingNotNull<IIntegerField>("S5USRDEFSIGSTD_DECMINDUR");
            IIntegerField current = self.Cast<IIntegerField>();
            // The mirror case raises the maximum to the minimum. Equal values are left alone, so
            // after either setter runs the pair ends with min no greater than max.
            if (minDuration.Value > current.Value)
            {
                current.Value = minDuration.Value;
            }
        }
    }
}
