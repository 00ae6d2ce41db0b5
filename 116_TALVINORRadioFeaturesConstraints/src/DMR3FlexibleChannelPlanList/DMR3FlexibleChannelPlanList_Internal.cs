/*
 * Supplies band-based frequency limits and default values for the RX and TX fields of a DMR3
 * flexible channel plan list. It also exposes the band tables that DMR3Channels_External reuses.
 * The host methods read DMR3_CHAN_PLAN_BANDTYPE from the record three levels above the field and
 * pass its value, with an RX/TX flag, to GetRangebyband or GetDefaultbyband.
 * GetRangebybandWhenSpainBandEnabled is a narrower table used by the channel range logic when the
 * Spain option applies. Ranges are arrays of [min, max] pairs in MHz, and a band with two separate
 * spans gets two pairs.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3FlexibleChannelPlanList
{
    [ConstraintSettingClass("DMR3FlexibleChannelPlanList", ConstraintLevel.Subset_Internal)]
    public class DMR3FlexibleChannelPlanList_Internal
    {
        /// <summary>
        /// Supplies the valid RX frequency range.
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>the valid frequency range</returns>
        [HostNode("RangeSection", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
        public static decimal[][] Frequency_MHz_Range_RX(INode self)
        {
            // The plan record three levels up holds the band type. Null is passed as the starting
            // range, so an unlisted band yields null.
            IListField bandTypeField = ((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField;
            return GetRangebyband(null, bandTypeField.Value, true);
        }

        /// <summary>
        /// Supplies the valid TX frequency range.
        /// </summary>
        /// <param name="self">The Host Node.</param>
        /// <returns>the valid frequency range</returns>
        [HostNode("RangeSection", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
        public static decimal[][] Frequency_MHz_Range_TX(INode self)
        {
            // Same lookup as the RX host but with isRX false, which changes the result only for
            // BAND_800, BAND_900 and BAND_8_900.
            IListField bandTypeField = ((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField;
            return GetRangebyband(null, bandTypeField.Value, false);
        }

        /// <summary>
        /// Each default lies inside the matching GetRangebyband span for the same direction; for
        /// example, BAND_VHF RX 141.225 falls within 136–174.
        /// </summary>
        [HostNode("Default", "FLXCHANPLANLISTDLL_RXFREQUENCY_SU")]
        public static decimal Frequency_MHz_DE_RX(INode self)
        {
            return GetDefaultbyband((((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value, true);
        }
        [HostNode("Default", "FLXCHANPLANLISTDLL_TXFREQUENCY_SU")]
        public static decimal Frequency_MHz_DE_TX(INode self)
        {
            return GetDefaultbyband((((INodePath)self.Parent.Parent.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value, false);
        }
        /// <summary>
        /// Returns 0 for any band not listed. UHF and UHFWB share the same defaults. For BAND_300
        /// and BAND_350 the TX default is 5 above RX, while for the UHF and VHF bands it is 5
        /// below.
        /// </summary>
        private static decimal GetDefaultbyband(string band, bool isRX)
        {
            decimal value = 0;
            if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                if(isRX)
                    value = 470.025m;
                else
                    value = 465.025m;

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
            {
                if (isRX)
                    value = 413.025m;
                else
                    value = 408.025m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                if (isRX)
                    value = 413.025m;
                else
                    value = 408.025m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                if (isRX)
                    value = 300.025m;
                else
                    value = 305.025m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                if (isRX)
                    value = 355.025m;
                else
                    value = 360.025m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                if (isRX)
                    value = 141.225m;
                else
                    value = 136.225m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
            {
                if (isRX)
                    value = 807.0125m;
                else
                    value = 852.0125m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                if (isRX)
                    value = 896.0125m;
                else
                    value = 935.0125m;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                if (isRX)
                    value = 806.0125m;
                else
                    value = 852.0125m;
            }
            return value;
        }

        /// <summary>
        /// Gets the valid frequency range for DMR3 Channel Plan.
        /// </summary>
        /// <param name="range">The max frequency range.</param>
        /// <param name="band">The Band Type of current record.</param>
        /// <param name="isRX">if set to <c>true</c> [is rx].</param>
        /// <returns>the valid frequency range</returns>
        public static decimal[][] GetRangebyband(decimal[][] range, string band, bool isRX)
        {
            // Returns the range argument unchanged when the band matches none of the listed keys,
            // so callers passing null get null. Bands below BAND_800 give one span for both
            // directions; BAND_800 and BAND_900 switch span on isRX.
            if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 450, 527 };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 403, 470 };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 403, 527 };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 300, 360 };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 350, 400 };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 136, 174 };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
            {
                range = new decimal[1][];
                if (isRX)
                    range[0] = new decimal[2] { 806, 825 };
                else
                    range[0] = new decimal[2] { 851, 870 };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                if (isRX)
                {
                    range = new decimal[1][];
                    range[0] = new decimal[2] { 896, 902 };
                }
                else
                {
                    range = new decimal[1][];
                    range[0] = new decimal[2] { 935, 941 };
                }
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                // BAND_8_900 returns two pairs, the 800 and 900 spans for the chosen direction.
                // For example, RX gives [806, 825] and [896, 902].
                range = new decimal[2][];
                if (isRX)
                {
                    range[0] = new decimal[2] { 806, 825 };
                    range[1] = new decimal[2] { 896, 902 };
                }
                else
                {
                    range[0] = new decimal[2] { 851, 870 };
                    range[1] = new decimal[2] { 935, 941 };
                }
            }
            return range;
        }

        /// <summary>
        /// Gets the range by band if Spain Freq Band is enabled.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="band">The band.</param>
        /// <returns>The valid frequency range when Spain Freq Band is enabled</returns>
        public static decimal[][] GetRangebybandWhenSpainBandEnabled(decimal[][] range, string band)
        {
            // Ignores direction, so the same spans serve RX and TX. Any band other than UHFB2,
            // UHF, UHFWB or VHF returns the input range as is.
            if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                range = new decimal[1][];
                range[0] = new decimal[2] { 450, 470 };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key || band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                // UHF and UHFWB share a split range, 406.1–430 and 440–470, which leaves 430–440
                // out.
                range = new decimal[2][];
                range[0] = new decimal[2] { 406.1m, 430m };
                range[1] = new decimal[2] { 440m, 470m };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                range = new decimal[1][];
                // VHF here starts at 146 instead of the 136 used by GetRangebyband.
                range[0] = new decimal[2] { 146m, 174m };
            }
            return range;
        }  
    }
}
