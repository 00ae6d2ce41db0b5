/*
 * Default implementation behind SequenceDataRelatedUtil. Each sequence method builds a fresh
 * SequenceData and reads one result from it, so no parsing state survives between calls. The
 * five-tone lookups follow a record's DecoderDefinitionReference to its selected record and read
 * that record's S5DECODER_SIGNALSYSITEM reference value.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public class SequenceDataRelatedUtility : ISequenceDataRelatedUtility
    {
        public string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string availableRadioIDs)
        {
            SequenceData sequenceData = new SequenceData(fieldMaxLength, sequenceValue, availableRadioIDs);
            return sequenceData.FormattedSequence;
        }

        public string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string strRegxInBracketFull, string strRegxOutBracketFull, string availableRadioIDs)
        {
            SequenceData sequenceData = new SequenceData(fieldMaxLength, sequenceValue, strRegxInBracketFull, strRegxOutBracketFull, availableRadioIDs);
            return sequenceData.FormattedSequence;
        }

        public List<uint> GetCPValue(int fieldMaxLength, string sequenceValue)
        {
            SequenceData sequenceData = new SequenceData(fieldMaxLength, sequenceValue);
            return sequenceData.CPVal;
        }

        public string GetGUIValue(int fieldMaxLength, List<uint> cpValue, string availableRadioIDs)
        {
            // GetGuiValue is the only call made on this object. Reading CPVal first would replace
            // the given values with an empty list.
            SequenceData sequenceData = new SequenceData(fieldMaxLength, cpValue, availableRadioIDs);
            return sequenceData.GetGuiValue();
        }

        public string FindFisrtFiveToneSystem(IRecSet selectedSet)
        {
            // Only the first record is used; a null or empty set gives an empty string.
            if ((null != selectedSet) && selectedSet.Any())
            {
                return GetReferedFiveToneSystem(selectedSet[0]);
            }

            return string.Empty;
        }

        public string GetReferedFiveToneSystem(IRecord decoderDefinitionSelection)
        {
            if (null != decoderDefinitionSelection)
            {
                // The ?. operator stops at a reference with no selected record. A null or empty
                // value then falls through to string.Empty, so callers never get null.
                string referedFiveToneSystem = decoderDefinitionSelection.GetFieldNotNull<IRefField>("DecoderDefinitionReference").SelRecord?.
                                                GetFieldNotNull<IRefField>("S5DECODER_SIGNALSYSITEM")?.Value;
                if (!string.IsNullOrEmpty(referedFiveToneSystem))
                {
                    return referedFiveToneSystem;
                }
            }

            return string.Empty;
        }
    }
}
