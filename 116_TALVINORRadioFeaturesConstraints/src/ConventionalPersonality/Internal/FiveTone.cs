/*
 * Keeps the CP_SELECT5CHAN flag equal to whether the node sits in a five-tone channel, overwriting
 * any value already set.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class FiveTone
    {
        [HostNode("PassiveValueSetter", "CP_SELECT5CHAN")]
        public static void IsSelect5Channel_ValueSetter(INode self)
        {
            var select5Channel = self.Cast<IBoolField>();
            select5Channel.Value = select5Channel.IsIn5ToneChannel();
        }
    }
}
