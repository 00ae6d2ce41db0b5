/*
 * Fills a tone-code list field on unpack from a sibling frequency field. The code computed from
 * that frequency is matched against the list's CP values. Subclasses pass in which frequency field
 * to read and the text to show when nothing matches.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.QuikCallII
{
    public abstract class TonecodeConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// Id of the sibling decimal field read in UnPack, set once by the constructor.
        /// </summary>
        protected string FreqFieldId;
        /// <summary>
        /// Text shown in the list when the computed code has no matching entry.
        /// </summary>
        protected string BlankValue;

        protected TonecodeConverter(string freqFieldId, string blankValue)
        {
            FreqFieldId = freqFieldId;
            BlankValue = blankValue;
        }

        public override void UnPack(IField dlField)
        {
            var toneCodeField = dlField.Cast<IListField>();
            var toneFrequencyField = dlField.GetSiblingNotNull<IDecimalField>(FreqFieldId);

            // The frequency's BL value is cast to decimal, so it must be a boxed decimal.
            var cpValue = ConverterUtil.CodeFreqConvert((decimal)GetBLValueOfOtherField(toneFrequencyField));
            var guiValue = ConverterUtil.GetGUIValueFromListField(toneCodeField, cpValue);

            // A null or empty lookup result falls back to BlankValue, so an unmatched code shows
            // that text instead.
            if (string.IsNullOrEmpty(guiValue))
            {
                toneCodeField.Value = BlankValue;
            }
            else
            {
                toneCodeField.Value = guiValue;
            }
        }
    }
}
