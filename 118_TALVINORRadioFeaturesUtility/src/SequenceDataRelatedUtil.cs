/*
 * Provides static entry points for sequence parsing and five-tone system lookup. Every method
 * forwards to one shared ISequenceDataRelatedUtility, which is created lazily as a
 * SequenceDataRelatedUtility on first use and can be replaced through the Util setter. The two
 * lookups are extension methods on IRecSet and IRecord.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Extends the sequence data
    /// </summary>
    public static class SequenceDataRelatedUtil
    {
        private static ISequenceDataRelatedUtility _util;
        public static ISequenceDataRelatedUtility Util
        {
            get
            {
                // The unlocked test avoids the lock on later reads, and the locked retest stops
                // two first callers from each creating an instance.
                if (null == _util)
                {
                    lock (_lockObj)
                    {
                        if (null == _util)
                        {
                            _util = new SequenceDataRelatedUtility();
                        }
                    }
                }
                return _util;
            }

            // Assigning null makes the next read create a new default instance.
            set
            {
                lock (_lockObj)
                {
                    _util = value;
                }
            }
        }

        /// <summary>
        /// Static entry points all go through Util, so replacing it changes every caller. Without
        /// available radio IDs (empty, the sequence's own default) no radio ID is restricted.
        /// </summary>
        public static string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string availableRadioIDs = "")
        {
            return Util.GetFormattedSequence(fieldMaxLength, sequenceValue, availableRadioIDs);
        }

        public static string GetFormattedSequence(int fieldMaxLength, string sequenceValue, string strRegxInBracketFull, string strRegxOutBracketFull, string availableRadioIDs = "")
        {
            return Util.GetFormattedSequence(fieldMaxLength, sequenceValue, strRegxInBracketFull, strRegxOutBracketFull, availableRadioIDs);
        }

        /// <summary>
        /// With the default utility there is no radio ID restriction, so U1 to U8 all stay valid
        /// codes.
        /// </summary>
        public static List<uint> GetCPValue(int fieldMaxLength, string sequenceValue)
        {
            return Util.GetCPValue(fieldMaxLength, sequenceValue);
        }

        /// <summary>
        /// Turns numeric values back into display text, keeping at most fieldMaxLength / 6 tokens.
        /// </summary>
        public static string GetGUIValue(int fieldMaxLength, List<uint> cpValue, string availableRadioIDs)
        {
            return Util.GetGUIValue(fieldMaxLength, cpValue, availableRadioIDs);
        }

        public static string FindFisrtFiveToneSystem(this IRecSet selectedSet)
        {
            return Util.FindFisrtFiveToneSystem(selectedSet);
        }

        public static string GetReferedFiveToneSystem(this IRecord decoderDefinitionSelection)
        {
            return Util.GetReferedFiveToneSystem(decoderDefinitionSelection);
        }

        /// <summary>
        /// Shared by the lazy creation and the setter.
        /// </summary>
        private static readonly object _lockObj = new object();
    }
}
