/*
 * Constraint handlers that keep related fields of a five-tone system record consistent. The group
 * tone and the repeat tone are each checked against the other before a value is set, so these
 * setters never make the two equal. Each of the two single decode tones has an enable flag that
 * decides whether its frequency and duration fields can be edited. Passive setters keep each
 * tone's minimum duration no greater than its maximum.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface.Enums;

namespace TALVINOR.RadioFeatures.Constraints.FiveToneSystems
{
    [ConstraintSettingClass(nameof(FiveToneSystems), ConstraintLevel.Mandatory)]
    public static class FiveToneSystemsInternal
    {
        #region S5SS_GRPTONE && S5SS_RPTTONE
        [HostNode(HostNodeConstraintType.PreCheck4SetValue, "S5SS_GRPTONE")]
        public static bool GroupTone_PreCheck(INode self, string value)
        {
            // The new value is compared with the sibling repeat tone's current list value; a match
            // is refused with a hint, and the value is not set.
            IListField listField = self.GetSiblingNotNull<IListField>("S5SS_RPTTONE");
            if (value == listField.Value)
            {
                self.PostVolatileMessage(MessageLevel.Hint, CPSErrorCodes.IdenticalWithOtherTone);
                return false;
            }
            return true;
        }

        [HostNode(HostNodeConstraintType.PreCheck4SetValue, "S5SS_RPTTONE")]
        public static bool RepeatTone_PreCheck(INode self, string value)
        {
            // Mirror of the group-tone check, posting its own error code.
            IListField listField = self.GetSiblingNotNull<IListField>("S5SS_GRPTONE");
            if (value == listField.Value)
            {
                self.PostVolatileMessage(MessageLevel.Hint, CPSErrorCodes.S5SS_RPTTONE_ERR_IdenticalWithGroupTone);
                return false;
            }
            return true;
        }
        #endregion S5SS_GRPTONE && S5SS_RPTTONE

        #region S5SS_DECSGLTONE1FREQ && S5SS_DECSGLTONE1MINDUR && S5SS_DECSGLTONE1MAXDUR
        /// <summary>
        /// One handler serves the frequency field and both duration fields of tone 1: they are
        /// editable only while S5SS_DECSGLTONE1EN is true.
        /// </summary>
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE1FREQ")]
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE1MINDUR")]
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE1MAXDUR")]
        public static bool Tone1_S5SS_DECSGLTONE1FREQ_Editable(INode self)
        {
            bool isEditable = false;
            IBoolField boolField = self.GetSiblingNotNull<IBoolField>("S5SS_DECSGLTONE1EN");
            if (boolField.Value)
            {
                isEditable = true;
            }

            return isEditable;
        }

        [HostNode(HostNodeConstraintType.PassiveValueSetter, "S5SS_DECSGLTONE1MINDUR")]
        public static void Tone1_S5SS_DECSGLTONE1MINDUR_ValueSetter(INode self)
        {
            IIntegerField maxDurField = self.GetSiblingNotNull<IIntegerField>("S5SS_DECSGLTONE1MAXDUR");
            IIntegerField minDurField = self.Cast<IIntegerField>();

            // When the minimum exceeds the maximum, the minimum is lowered to it; for example, min
            // 50 and max 30 leave min at 30.
            if (maxDurField.Value < minDurField.Value)
            {
                minDurField.Value = maxDurField.Value;
            }
        }

        [HostNode(HostNodeConstraintType.PassiveValueSetter, "S5SS_DECSGLTONE1MAXDUR")]
        public static void Tone1_S5SS_DECSGLTONE1MAXDUR_ValueSetter(INode self)
        {
            IIntegerField minDurField = self.GetSiblingNotNull<IIntegerField>("S5SS_DECSGLTONE1MINDUR");
            IIntegerField maxDurField = self.Cast<IIntegerField>();

            // The counterpart raises the maximum instead: min 50 and max 30 leave max at 50. Which
            // result stands depends on which field's setter runs.
            if (minDurField.Value > maxDurField.Value)
            {
                maxDurField.Value = minDurField.Value;
            }
        }
        #endregion S5SS_DECSGLTONE1FREQ && S5SS_DECSGLTONE1MINDUR && S5SS_DECSGLTONE1MAXDUR

        #region S5SS_DECSGLTONE2FREQ && S5SS_DECSGLTONE2MAXDUR && S5SS_DECSGLTONE2MINDUR
        /// <summary>
        /// Same rule for tone 2, driven by S5SS_DECSGLTONE2EN.
        /// </summary>
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE2FREQ")]
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE2MAXDUR")]
        [HostNode(HostNodeConstraintType.Editable, "S5SS_DECSGLTONE2MINDUR")]
        public static bool Tone2_S5SS_DECSGLTONE2FREQ_Editable(INode self)
        {
            bool isEditable = false;
            IBoolField boolField = self.GetSiblingNotNull<IBoolField>("S5SS_DECSGLTONE2EN");
            if (boolField.Value)
            {
                isEditable = true;
            }

            return isEditable;
        }

        [HostNode(HostNodeConstraintType.PassiveValueSetter, "S5SS_DECSGLTONE2MINDUR")]
        public static void Tone2_S5SS_DECSGLTONE2MINDUR_ValueSetter(INode self)
        {
            IIntegerField maxDurField = self.GetSiblingNotNull<IIntegerField>("S5SS_DECSGLTONE2MAXDUR");
            IIntegerField minDurField = self.Cast<IIntegerField>();

            // Same clamping as tone 1: the minimum is lowered to the maximum.
            if (maxDurField.Value < minDurField.Value)
            {
                minDurField.Value = maxDurField.Value;
            }
        }

        [HostNode(HostNodeConstraintType.PassiveValueSetter, "S5SS_DECSGLTONE2MAXDUR")]
        public static void Tone2_S5SS_DECSGLTONE2MAXDUR_ValueSetter(INode self)
        {
            IIntegerField minDurField = self.GetSiblingNotNull<IIntegerField>("S5SS_DECSGLTONE2MINDUR");
            IIntegerField maxDurField = self.Cast<IIntegerField>();

            // The maximum is raised to the minimum.
            if (minDurField.Value > maxDurField.Value)
            {
                maxDurField.Value = minDurField.Value;
            }
        }
        #endregion S5SS_DECSGLTONE2FREQ && S5SS_DECSGLTONE2MAXDUR && S5SS_DECSGLTONE2MINDUR
    }
}
