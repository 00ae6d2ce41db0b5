/*
 * Validates and supplies defaults for DMR3 channel-plan records. The four per-plan channel counts
 * may total at most 4094. Each base frequency gets its default and its allowed MHz range from the
 * record's band type. A record-level check compares the fixed-plan channel total with the channel
 * IDs in the flexible channel-plan list and raises a warning on overlap. The record is still
 * accepted.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints
{
    [ConstraintSettingClass("DMR3ChannelPlanList", ConstraintLevel.Feature)]
    public static class DMR3ChannelPlanList_Internal
    {
        #region Valid
        /// <summary>
        /// The same total check is attached to all four count fields, so a change to any one of
        /// them re-checks the sum.
        /// </summary>
        [HostNode("Valid", "DMR3SYS_NUMBER_OF_CHANNEL_1")]
        [HostNode("Valid", "DMR3SYS_NUMBER_OF_CHANNEL_2")]
        [HostNode("Valid", "DMR3SYS_NUMBER_OF_CHANNEL_3")]
        [HostNode("Valid", "DMR3SYS_NUMBER_OF_CHANNEL_4")]
        public static bool FixedChannelPlan_Valid(INode self)
        {
            int channelspacingCount1 = (self.GetSibling("DMR3SYS_NUMBER_OF_CHANNEL_1") as IIntegerField).Value;
            int channelspacingCount2 = (self.GetSibling("DMR3SYS_NUMBER_OF_CHANNEL_2") as IIntegerField).Value;
            int channelspacingCount3 = (self.GetSibling("DMR3SYS_NUMBER_OF_CHANNEL_3") as IIntegerField).Value;
            int channelspacingCount4 = (self.GetSibling("DMR3SYS_NUMBER_OF_CHANNEL_4") as IIntegerField).Value;

            // Example: 1000 + 1000 + 1000 + 1094 = 4094 passes, while raising the last count to
            // 1095 makes the total 4095 and fails.
            if ((channelspacingCount1 + channelspacingCount2 + channelspacingCount3 + channelspacingCount4) <= 4094)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.E210700401);
                return false;
            }
        }
        #endregion

        #region Default
        [HostNode("Default", "DMR3SYS_FBASE_1")]
        [HostNode("Default", "DMR3SYS_FBASE_2")]
        [HostNode("Default", "DMR3SYS_FBASE_3")]
        [HostNode("Default", "DMR3SYS_FBASE_4")]
        public static decimal Frequency_MHz_Range_Default(INode self)
        {
            // Band type is read from the parent record, so all four base frequencies in one plan
            // share the same default.
            var bandTypeField = ((self.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value;
            // Stays 0 when the band type matches none of the branches below.
            decimal frequencyDefaultValue = 0m;
            if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                frequencyDefaultValue = 465.025m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key 
                || bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                frequencyDefaultValue = 403.025m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                frequencyDefaultValue = 300.025m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                frequencyDefaultValue = 350.025m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                frequencyDefaultValue = 136.225m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key || bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                // The 800 and combined 800/900 bands share a default at the bottom of both ranges.
                frequencyDefaultValue = 806.0125m;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                frequencyDefaultValue = 896.0125m;
            }

            return frequencyDefaultValue;
        }
        #endregion

        #region RangeSection
        [HostNode("RangeSection", "DMR3SYS_FBASE_1")]
        [HostNode("RangeSection", "DMR3SYS_FBASE_2")]
        [HostNode("RangeSection", "DMR3SYS_FBASE_3")]
        [HostNode("RangeSection", "DMR3SYS_FBASE_4")]
        public static decimal[][] Frequency_MHz_Range_FBase(INode self)
        {
            // The result is a one-element jagged array whose single entry is the [low, high] pair
            // in MHz for the band.
            decimal[][] rangeObject = null;
            var bandTypeField = ((self.Parent as IRecord).GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField).Value;
            rangeObject = new decimal[1][];
            // Each default above lies inside its band's range here. For example, UHFB2 defaults to
            // 465.025 within 450 to 527.
            if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 450m, 527m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 403m, 470m };
                rangeObject[0] = rangeObj1;
            }
            else if(bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 403m, 527m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 300m, 360m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 350m, 400m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 136m, 174m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 806m, 870m };
                rangeObject[0] = rangeObj1;
            }
            else if (bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 896m, 941m };
                rangeObject[0] = rangeObj1;
            }
            else if(bandTypeField == Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                decimal[] rangeObj1 = new decimal[] { 806m, 941m };
                rangeObject[0] = rangeObj1;
            }
            
            // If the band type matches no branch, the single entry of the returned array is still
            // null.
            return rangeObject;
        }
        #endregion

        [HostNode("Valid", "Record")]
        [ConsException(Source = ConsExceptionType.Ignore)]
        public static bool DMR3ChannelPlanList_RecordValid(INode self)
        {
            var record = self as IRecord;
            // Reads the same four counts as FixedChannelPlan_Valid, but directly from the record
            // rather than through sibling lookups.
            var channelspacingCount1 = (record.GetField("DMR3SYS_NUMBER_OF_CHANNEL_1") as IIntegerField).Value;
            var channelspacingCount2 = (record.GetField("DMR3SYS_NUMBER_OF_CHANNEL_2") as IIntegerField).Value;
            var channelspacingCount3 = (record.GetField("DMR3SYS_NUMBER_OF_CHANNEL_3") as IIntegerField).Value;
            var channelspacingCount4 = (record.GetField("DMR3SYS_NUMBER_OF_CHANNEL_4") as IIntegerField).Value;

            var channelsCount = channelspacingCount1 + channelspacingCount2 + channelspacingCount3 + channelspacingCount4;
            var records = ((IRecord)self).GetRecSetFromSelf("DMR3FlexibleChannelPlanList");
            // Flags the record when any flexible-plan channel ID is at or below the fixed-plan
            // total. With counts 10, 0, 0, 0 the total is 10, so ID 7 triggers the warning and ID
            // 11 does not.
            if (records.Any(flexibleRecord => (flexibleRecord.GetField("FLXCHANPLANLISTDLL_CHANNEL_ID") as IIntegerField).Value <= channelsCount))
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.E118530030);
            }
            else
            {
                // Removes the record's message once no overlapping ID remains, so an earlier
                // warning does not linger.
                self.UnRegisterConcreteMessage();
            }
            // Always returns true, so the overlap only produces a warning and never makes the
            // record invalid.
            return true;
        }
    }
}
