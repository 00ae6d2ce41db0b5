/*
 * Computes the allowed transmit and receive frequency range sections for a channel and offers
 * frequency tests usable as extension methods on decimal. Both range entry points call
 * Utility_Frequency_MHz_Range, which first decides whether the Spain frequency rule applies. It
 * then derives a min and max from the field and the first Radios record, and finally trims the
 * field's sorted range sections to those limits. Band limits come from different
 * RS_BANDMINFREQ/RS_BANDMAXFREQ children, depending on the radio model and on whether the receive
 * or transmit side is asked for.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary>
    /// For Frequency range
    /// </summary>
    [ConstraintSettingClass(ConstraintDocumentType.ConventionalPersonality, ConstraintLevel.Channel)]
    public static class Frequency
    {
        #region Frequency_MHz ConstChange_Task ConstChange_Task

        /// <summary>
        /// Virtual_CPS_ConPers_FrequencyRanges_Tx
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.RangeSection, "CP_TXFREQ"), ReferSet(REF_SET.VirtualRadioModel), ReferSet(REF_SET.VirtualRadioOptions), ReferSet(REF_SET.Radios)]
        public static decimal[][] Frequency_MHz_Max(INode self)
        {
            // Passing false selects the transmit band fields (the 3 and 4 variants) in
            // GetFrequencyMinMax and the transmit pair of fixed sections in CalculateRange.
            return Utility_Frequency_MHz_Range(self, false);
        }

        /// <summary>
        /// Virtual_CPS_ConPers_FrequencyRanges_Rx
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.RangeSection, "CP_RXFREQ"), ReferSet(REF_SET.VirtualRadioModel), ReferSet(REF_SET.VirtualRadioOptions), ReferSet(REF_SET.Radios)]
        public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self)
        {
            return Utility_Frequency_MHz_Range(self, true);
        }

        internal static decimal[][] Utility_Frequency_MHz_Range(INode self, bool bRx)
        {
            var spainFreqIsApplicable = IsSpainFreqIsApplicable(self);
            GetFrequencyMinMax(self, bRx, out decimal min, out decimal max);
            return CalculateRange(self, bRx, spainFreqIsApplicable, min, max);
        }

        private static bool IsSpainFreqIsApplicable(INode self)
        {
            var radioModelRecord = self.GetVirtualRadioModelSetIfExists();
            // All three conditions must hold before the options flag is even read, and a missing
            // options record leaves the flag false.
            var isEmeaParadiseModel = RS_RGNID_Lov.EMEA.Key.EqualsOrdinal(radioModelRecord.GetRegion())
                     && (radioModelRecord.IsVHF() || radioModelRecord.IsAllUHF())
                     && self.Document.ProductLine.IsParadiseFamilyDerivative();

            var spainFreqIsApplicable = false;
            if (isEmeaParadiseModel)
            {
                var virtualOptionsRecord = self.GetVirtualOptionsSetIfExists();
                if (virtualOptionsRecord != null && ((IBoolField)virtualOptionsRecord.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ")).Value)
                {
                    spainFreqIsApplicable = true;
                }
            }

            // A CB channel overrides everything above: even an eligible model gets false, so
            // CalculateRange clamps both outer ends to min and max.
            if (self.ListFieldEquals("CP_CBCHANNEL", CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                spainFreqIsApplicable = false;
            }

            return spainFreqIsApplicable;
        }

        private static decimal[][] CalculateRange(INode self, bool bRx, bool spainFreqIsApplicable, decimal min, decimal max)
        {
            decimal[][] rangeSections = ((IDecimalField)self).RangeSectionOriginal;
            // Sorting by lower bound makes index 0 the lowest section and the last index the
            // highest, which the clamping below relies on.
            rangeSections = rangeSections.OrderBy(x => x[0]).ToArray();

            var radioModelRecord = self.GetVirtualRadioModelSetIfExists();
            if (radioModelRecord.IsBandit() || radioModelRecord.IsAndros())
            {
                // For an 8900 model of either family, the field's own sections are discarded and
                // replaced by two fixed sections, one pair for receive and one for transmit.
                if (radioModelRecord.Is8900())
                {
                    rangeSections = new decimal[2][];
                    if (bRx)
                    {
                        rangeSections[0] = new decimal[] { 806, 825 };
                        rangeSections[1] = new decimal[] { 896, 902 };
                    }
                    else
                    {
                        rangeSections[0] = new decimal[] { 851, 870 };
                        rangeSections[1] = new decimal[] { 935, 941 };
                    }
                }
            }

            // When the Spain rule does not apply, both outer ends are set to min and max even if
            // that widens them; when it applies, an end is pulled in only if it lies outside.
            // Example: sections [[145,150],[400,470]] with min 140 and max 460 give
            // [[140,150],[400,460]] without the rule and [[145,150],[400,460]] with it.
            if (!spainFreqIsApplicable || rangeSections[0][0] < min)
                rangeSections[0][0] = min;

            if (!spainFreqIsApplicable || rangeSections[rangeSections.Length - 1][1] > max)
                rangeSections[rangeSections.Length - 1][1] = max;

            return rangeSections;
        }

        private static void GetFrequencyMinMax(INode self, bool bRx, out decimal min, out decimal max)
        {
            IDecimalField fieldSelf = self as IDecimalField;
            // The field's original limits are the fallback and stay in force for models that match
            // none of the branches below, such as a non-Bandit 800 or 900 model that is not an
            // Andros 8900.
            min = fieldSelf.MinOriginal;
            max = fieldSelf.MaxOriginal;

            var _radioModelRecord = self.GetVirtualRadioModelSetIfExists();
            bool _isBandit = _radioModelRecord.IsBandit();
            bool _isAndros = _radioModelRecord.IsAndros();
            bool _is800 = _radioModelRecord.Is800();
            bool _is900 = _radioModelRecord.Is900();
            bool _is8900 = _radioModelRecord.Is8900();

            // Only the first record of the top-level Radios set is consulted for band limits.
            IRecord _radio = self.GetRecSetOfTopLevel("Radios")[0];
            // Dual-band models take the overall span of two bands: receive reads bands 1 and 2,
            // transmit reads bands 3 and 4. Example: bands 136–174 and 400–470 give min 136 and
            // max 470.
            if ((_isBandit && (_is800 || _is900 || _is8900)) || (_isAndros && _is8900))
            {
                decimal minFreq1;
                decimal maxFreq1;
                decimal minFreq2;
                decimal maxFreq2;

                if (bRx)
                {
                    minFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ")).Value;
                    maxFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ")).Value;
                    minFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ2")).Value;
                    maxFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ2")).Value;
                }
                else
                {
                    minFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ3")).Value;
                    maxFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ3")).Value;
                    minFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ4")).Value;
                    maxFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ4")).Value;
                }
                min = GetMinValue(minFreq1, maxFreq1, minFreq2, maxFreq2);
                max = GetMaxValue(minFreq1, maxFreq1, minFreq2, maxFreq2);
            }
            else if (_isBandit)
            {
                decimal minFreq1;
                decimal maxFreq2;
                if (bRx)
                {
                    minFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ")).Value;
                    maxFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ2")).Value;
                }
                else
                {
                    minFreq1 = ((IDecimalField)_radio.GetChild("RS_BANDMINFREQ3")).Value;
                    maxFreq2 = ((IDecimalField)_radio.GetChild("RS_BANDMAXFREQ4")).Value;
                }
                // Other Bandit models read only the lower bound of the first band and the upper
                // bound of the second. Taking Min and Max of the two also puts them in order if
                // they are reversed.
                min = GetMinValue(minFreq1, maxFreq2);
                max = GetMaxValue(minFreq1, maxFreq2);
            }
            else if (!_is800 && !_is900 && !_is8900)
            {
                var minFreq = _radio.GetChild("RS_BANDMINFREQ") as IDecimalField;
                var maxFreq = _radio.GetChild("RS_BANDMAXFREQ") as IDecimalField;
                // Single-band models use RS_BANDMINFREQ and RS_BANDMAXFREQ for both receive and
                // transmit.
                min = GetMinValue(minFreq.Value, maxFreq.Value);
                max = GetMaxValue(minFreq.Value, maxFreq.Value);
            }
        }

        /// <summary>
        /// Takes any number of values via params; Enumerable.Min throws on an empty array, but each
        /// call in this class passes two or four values.
        /// </summary>
        private static decimal GetMinValue(params decimal[] values)
        {
            return values.Min();
        }

        private static decimal GetMaxValue(params decimal[] values)
        {
            return values.Max();
        }

        /// <summary>
        /// All three ranges are inclusive at both ends: for example, 174.0 is inside, while 435.0
        /// falls in the gap between 430 and 440 and returns false.
        /// </summary>
        public static bool IsSpainBandFreq(this decimal freq)
        {
            if ((freq >= 146.000000M && freq <= 174.000000M) ||
                (freq >= 406.100000M && freq <= 430.000000M) ||
                (freq >= 440.000000M && freq <= 470.000000M))
            {
                return true;
            }

            return false;
        }

        public static bool IsDMR3NotEnabledCanadaForbdiddenFreq(this decimal freq, bool isRx)
        {
            // For Rx(806.0 - 809.0,821.0125 - 824.0), For Tx(851.0 - 854.0,866.0125 - 869.0)
            // In addition to the above specified bandwidths, 806.0125 MHz, 806.5125 MHz, 807.0125 MHz, 807.5125 MHz, 808.0125 MHz, 821.0125 MHz, 821.5125 MHz, 822.0125 MHz, 822.5125 MHz, and 823.0125 MHz are also restricted.
            decimal[] rxForbddienFreq = {806.0125M, 806.5125M, 807.0125M, 807.5125M, 808.0125M, 821.0125M, 821.5125M, 822.0125M, 822.5125M, 823.0125M};
            decimal[] txForbddienFreq = {851.0125M, 851.5125M, 852.0125M, 852.5125M, 853.0125M, 866.0125M, 866.5125M, 867.0125M, 867.5125M, 868.0125M};
            if (isRx)
            {
                // The first range includes 806.0, and the second starts just above 820.9875, so
                // 821.0 is included; both upper bounds are exclusive. Example: 807.0 is in range
                // and not listed, so true; 807.0125 is listed, so false; 809.0 is outside, so
                // false.
                if ((freq >= 806.0M && freq < 809.0M) || (freq > 820.9875M && freq < 824.0M))
                {
                    if (!rxForbddienFreq.Contains(freq))
                    {
                        return true;
                    }
                }
            }

            // Transmit frequencies get the same test against their own ranges and list; a
            // frequency outside both ranges returns false.
            if (!isRx)
            {
                if ((freq >= 851.0M && freq < 854.0M) || (freq > 865.9875M && freq < 869.0M))
                {
                    if (!txForbddienFreq.Contains(freq))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
