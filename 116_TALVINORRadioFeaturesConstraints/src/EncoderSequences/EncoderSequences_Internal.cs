/*
 * Holds the rules for encoder sequence records. Two passive setters stop pre-time and extended
 * first tone duration from both being zero by raising whichever field is being set by its step.
 * Sequence text is checked before it is set, and the check rejects blank input or input that the
 * shared formatter turns into an empty string. The value actually stored is the formatter's
 * output.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.EncoderSequences
{
    [ConstraintSettingClass("EncoderSequences", ConstraintLevel.Internal)]
    public static class EncoderSequences_Internal
    {
        [HostNode("PassiveValueSetter", "S5ENCSEQ_PRETIME", Enforced = false)]
        public static void Pretime_ms_ValueSetter(INode self)
        {
            var extFstTDur = self.GetSibling("S5ENCSEQ_EXTFSTTDUR") as IIntegerField;
            var value = (self as IIntegerField).Value;
            // For example, with both fields at 0 and a step of 10, pre-time becomes 10; if either
            // field is non-zero, nothing changes.
            if (extFstTDur.Value == 0 && value == 0)
            {
                (self as IIntegerField).Value = value + (self as IIntegerField).Step;
            }
        }

        [HostNode("PassiveValueSetter", "S5ENCSEQ_EXTFSTTDUR", Enforced = false)]
        public static void Extended1stToneDuration_ms_ValueSetter(INode self)
        {
            var preTime = self.GetSibling("S5ENCSEQ_PRETIME") as IIntegerField;
            var value = (self as IIntegerField).Value;
            // Applies the pre-time rule the other way round, for when this duration is the field
            // being set.
            if (preTime.Value == 0 && value == 0)
            {
                (self as IIntegerField).Value = value + (self as IIntegerField).Step;
            }
        }

        [HostNode("PreCheck4SetValue", "S5ENCSEQ_SEQ")]
        public static bool Sequence_PreCheck(INode self, string value)
        {
            // Blank input posts the volatile error ERR_202900304, and a sequence the formatter
            // reduces to empty posts ERR_202900305.
            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, BL.Core.Interface.CPSErrorCodes.ERR_202900304);
                return false;
            }
            if (GetFormatedSequence(self, value) == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Error, BL.Core.Interface.CPSErrorCodes.ERR_202900305);
                return false;
            }

            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            // The formatter receives the field's MaxLength; the result is the formatted string in
            // both branches, because the else branch runs only when the formatted string equals
            // value.
            int maxLength = (self as IStrField).MaxLength;
            string formattedValue = string.Empty;

            formattedValue = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, null);

            if (value != formattedValue)
            {
                return formattedValue;
            }
            else
            {
                return value;
            }
        }

        [HostNode("ValueConverterToSetValue", "S5ENCSEQ_SEQ")]
        public static string Sequence_ValueConvertBack(INode self, string value)
        {
            // The converted value handed to the field is the formatted sequence, the same one that
            // PreCheck tested for emptiness.
            return GetFormatedSequence(self, value);
        }
    }
}
