/*
 * Enforces rules between fields of a five-tone system record. The group tone and repeat tone
 * prechecks refuse a new value that equals the other tone's current value, so the two can never be
 * set to the same entry. For each decoder single tone, the frequency and both duration fields are
 * editable only while that tone's enable flag is true. Passive setters keep the minimum duration
 * no greater than the maximum by clamping the field being set to its sibling.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.FiveToneSystems
{
    [ConstraintSettingClassAttribute(ClassName.FiveToneSystems, ConstraintLevel.Internal)]
    public static class FiveToneSystems_Internal
    {
        /// <summary>
        /// PreCheck GroupTone
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">new set value</param>
        [HostNodeAttribute(TriggerTypeDef.PreCheck4SetValue, ConstConstraint.FiveToneSystemsFieldId_S5SS_GRPTONE)]
        public static bool GroupTone_PreCheck(INode self, string value)
        {
            // The new value is compared as a plain string against the repeat tone's current list
            // value. An exact match blocks the change and posts an error, and any other value
            // passes.
            var Rpttone = (self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_RPTTONE)) as IListField;
            if (value == Rpttone.Value)
            {
                // The Group Tone should not same as Repeat Tone
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.FiveToneSystems_GroupTone_Same_As_RepeatTone);
                return false;
            }

            return true;
        }

        /// <summary>
        /// PreCheck RepeatTone
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value">new set value</param>
        [HostNodeAttribute(TriggerTypeDef.PreCheck4SetValue, ConstConstraint.FiveToneSystemsFieldId_S5SS_RPTTONE)]
        public static bool RepeatTone_PreCheck(INode self, string value)
        {
            // Mirrors GroupTone_PreCheck: the repeat tone is refused when it equals the current
            // group tone.
            var GroupTone = self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_GRPTONE) as IListField;
            if (value == GroupTone.Value)
            {
                // The Repeat Tone should not same as Group Tone
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.FiveToneSystems_RepeatTone_Same_As_GroupTone);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enable/disable field "Duration(ms)" by field "Enable" value 
        /// </summary>
        /// <param name="self"></param>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1FREQ)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MINDUR)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MAXDUR)]
        public static bool Tone1_S5SS_DECSGLTONE1FREQ_Editable(INode self)
        {
            // Starts false so the result follows the enable flag alone: the three tone 1 fields
            // are read-only whenever DECSGLTONE1EN is false.
            var IsEditable = false;
            var tone1Enable = (self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1EN) as IBoolField);
            if (tone1Enable.Value)
            {
                IsEditable = true;
            }

            return IsEditable;
        }

        [HostNodeAttribute(TriggerTypeDef.PassiveValueSetter, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MINDUR)]
        public static void Tone1_S5SS_DECSGLTONE1MINDUR_ValueSetter(INode self)
        {
            // Here self is the minimum duration field. If it now exceeds the maximum, it is pulled
            // down to the maximum, so with max 100 and min set to 150, min ends at 100. This
            // setter never changes the maximum.
            IIntegerField maxDurationField = self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MAXDUR) as IIntegerField;
            IIntegerField minDurationField = self as IIntegerField;
            if (maxDurationField.Value< minDurationField.Value)
            {
                minDurationField.Value = maxDurationField.Value;
            }
        }
        [HostNodeAttribute(TriggerTypeDef.PassiveValueSetter, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MAXDUR)]
        public static void Tone1_S5SS_DECSGLTONE1MAXDUR_ValueSetter(INode self)
        {
            // Here self is the maximum duration field, and only it changes: with min 80 and max
            // set to 50, max is raised to 80. Equal values are left as they are.
            IIntegerField minDurationField = self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE1MINDUR) as IIntegerField;
            IIntegerField maxDurationField = self as IIntegerField;
            if (minDurationField.Value> maxDurationField.Value)
            {
                maxDurationField.Value = minDurationField.Value ;
            }
        }

            /// <summary>
            /// Enable/disable field "Duration(ms)" by field "Enable" value 
            /// </summary>
            /// <param name="self"></param>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2FREQ)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MAXDUR)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MINDUR)]
        public static bool Tone2_S5SS_DECSGLTONE2FREQ_Editable(INode self)
        {
            // Same rule as tone 1, keyed to DECSGLTONE2EN for the tone 2 frequency and duration
            // fields.
            var IsEditable = false;
            var tone2Enable = (self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2EN) as IBoolField);
            if (tone2Enable.Value)
            {
                IsEditable = true;
            }

            return IsEditable;
        }

        [HostNodeAttribute(TriggerTypeDef.PassiveValueSetter, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MINDUR)]
        public static void Tone2_S5SS_DECSGLTONE2MINDUR_ValueSetter(INode self)
        {
            // Same clamp as tone 1: a minimum above the maximum is lowered to the maximum.
            IIntegerField maxDurationField = self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MAXDUR) as IIntegerField;
            IIntegerField minDurationField = self as IIntegerField;
            if (maxDurationField.Value < minDurationField.Value)
            {
                minDurationField.Value = maxDurationField.Value;
            }
        }

        [HostNodeAttribute(TriggerTypeDef.PassiveValueSetter, ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MAXDUR)]
        public static void Tone2_S5SS_DECSGLTONE2MAXDUR_ValueSetter(INode self)
        {
            // A maximum below the minimum is raised to the minimum. Together with the setter
            // above, this keeps min no greater than max for tone 2.
            IIntegerField minDurationField = self.GetSibling(ConstConstraint.FiveToneSystemsFieldId_S5SS_DECSGLTONE2MINDUR) as IIntegerField;
            IIntegerField maxDurationField = self as IIntegerField;
            if (minDurationField.Value > maxDurationField.Value)
            {
                maxDurationField.Value = minDurationField.Value;
            }
        }
    }
}
