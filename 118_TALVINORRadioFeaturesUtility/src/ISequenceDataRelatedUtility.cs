/*
 * Declares conversions between the text form of a sequence and a list of uint values, both bounded
 * by a field's maximum length, and two lookups that return a five-tone system name from records.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using System.Collections.Generic;

    /// <summary>
    /// Five-tone sequence helpers; SequenceDataRelatedUtil forwards to the current one.
    /// </summary>
    public interface ISequenceDataRelatedUtility
    {
        string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string availableRadioIDs);
        /// <summary>
        /// Overload that also takes two regular expression strings, one for text inside brackets
        /// and one for text outside them.
        /// </summary>
        string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string strRegxInBracketFull, string strRegxOutBracketFull, string availableRadioIDs);
        List<uint> GetCPValue(int fieldMaxLength, string sequenceValue);
        string GetGUIValue(int fieldMaxLength, List<uint> cpValue, string availableRadioIDs);
        string FindFisrtFiveToneSystem(IRecSet selectedSet);
        string GetReferedFiveToneSystem(IRecord decoderDefinitionSelection);
    }
}
