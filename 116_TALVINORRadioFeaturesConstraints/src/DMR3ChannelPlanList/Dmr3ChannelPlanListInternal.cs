/*
 * Holds the internal rules for a DMR3 channel plan record. The four fixed channel counts have a
 * capped total. The default and allowed range of the four base frequencies are both picked from
 * the record's band type. A record-level warning is raised when a flexible channel plan uses a
 * channel ID that the fixed channels already cover. The base-frequency default and range read the
 * same band field, so the two chains must stay in step; each default listed lies inside its band's
 * range.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3ChannelPlanList
{
    #region InternalConstraints

    [ConstraintSettingClass(ConstraintName.Dmr3ChannelPlanList, ConstraintLevel.Unit_Internal)]
    public static class Dmr3ChannelPlanListInternal
    {
        #region Dmr3ChannelPlanList

        #region validation
        [HostNode(Order.Valid, Field.DMR3SYS_NUMBER_OF_CHANNEL_1)]
        [HostNode(Order.Valid, Field.DMR3SYS_NUMBER_OF_CHANNEL_2)]
        [HostNode(Order.Valid, Field.DMR3SYS_NUMBER_OF_CHANNEL_3)]
        [HostNode(Order.Valid, Field.DMR3SYS_NUMBER_OF_CHANNEL_4)]
        public static bool FixedChannelPlan_Valid(INode self)
        {
            // Hosted on all four count fields, so whichever one changes, the sum of all four
            // siblings is rechecked.
            Int32 numberOfChannel1 = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_1).Value;
            Int32 numberOfChannel2 = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_2).Value;
            Int32 numberOfChannel3 = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_3).Value;
            Int32 numberOfChannel4 = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_4).Value;
            int channelsCount = numberOfChannel1 + numberOfChannel2 + numberOfChannel3 + numberOfChannel4;
            // A total of 4094 passes and 4095 fails; e.g. 1000 + 1000 + 1000 + 1095 sends the
            // exceed-maximum error.
            if (channelsCount > 4094)
            {
                self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_FIXED_CHANNELS_EXCEED_MAXIMUM);
                return false;
            }
            return true;
        }
        #endregion validation

        #region action
        #region Frequency_MHz_Range - Hosted
        [HostNode(Order.Default, Field.DMR3SYS_FBASE_1)]
        [HostNode(Order.Default, Field.DMR3SYS_FBASE_2)]
        [HostNode(Order.Default, Field.DMR3SYS_FBASE_3)]
        [HostNode(Order.Default, Field.DMR3SYS_FBASE_4)]
        public static decimal Frequency_MHz_Range_Default(INode self)
        {
            // The band comes from the band-type list field of the same record, so changing the
            // band changes which default applies.
            var band = self.Parent.Cast<IRecord>().GetFieldNotNull<IListField>(Field.DMR3_CHAN_PLAN_BANDTYPE).Value;
            decimal ret = default(decimal);
            // UHF and UHFWB share 403.025, and 800 and 8_900 share 806.0125. A band matching no
            // branch leaves ret at default(decimal), which is 0.
            if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                ret = 465.025M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key ||
                    band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                ret = 403.025M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                ret = 300.025M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                ret = 350.025M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                ret = 136.225M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key ||
                    band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                ret = 806.0125M;
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                ret = 896.0125M;
            }
            return ret;
        }
        #endregion Frequency_MHz_Range - Hosted
        #region Frequency_MHz_Range - Hosted
        [HostNode(Order.RangeSection, Field.DMR3SYS_FBASE_1)]
        [HostNode(Order.RangeSection, Field.DMR3SYS_FBASE_2)]
        [HostNode(Order.RangeSection, Field.DMR3SYS_FBASE_3)]
        [HostNode(Order.RangeSection, Field.DMR3SYS_FBASE_4)]
        public static decimal[][] Frequency_MHz_Range_FBase(INode self)
        {
            decimal[][] range = null;
            var band = self.Parent.Cast<IRecord>().GetFieldNotNull<IListField>(Field.DMR3_CHAN_PLAN_BANDTYPE).Value;
            // A single-element jagged array holding one [low, high] pair; e.g. VHF gives {136,
            // 174}.
            range = new decimal[1][];
            if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key)
            {
                // UHFB2 spans 450 to 527 and contains its default of 465.025. UHF and UHFWB share
                // the lower bound 403 but differ at the top, 470 versus 527.
                range[0] = new decimal[] { 450M, 527M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key)
            {
                range[0] = new decimal[] { 403M, 470M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key)
            {
                range[0] = new decimal[] { 403M, 527M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key)
            {
                range[0] = new decimal[] { 300M, 360M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key)
            {
                range[0] = new decimal[] { 350M, 400M };

            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key)
            {
                range[0] = new decimal[] { 136M, 174M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key)
            {
                range[0] = new decimal[] { 806M, 870M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key)
            {
                range[0] = new decimal[] { 896M, 941M };
            }
            else if (band == DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key)
            {
                // 8_900 spans 806 to 941, covering both the 800 and 900 ranges above, and its
                // default of 806.0125 is the same as the 800 band's.
                range[0] = new decimal[] { 806M, 941M };
            }
            return range;
        }
        #endregion Frequency_MHz_Range - Hosted
        #region Record - Internal
        [HostNode(Order.Valid, "Record")]
        [ConsException(Source = ConsExceptionType.Both)]
        public static bool DMR3ChannelPlanList_RecordValid(INode self)
        {
            var rec = self.Cast<IRecord>();
            // Reads the same four counts as FixedChannelPlan_Valid, but through the record rather
            // than siblings, because this rule is hosted on the record itself.
            int channel1 = rec.GetFieldNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_1).Value;
            int channel2 = rec.GetFieldNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_2).Value;
            int channel3 = rec.GetFieldNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_3).Value;
            int channel4 = rec.GetFieldNotNull<IIntegerField>(Field.DMR3SYS_NUMBER_OF_CHANNEL_4).Value;
            int channelsCount = channel1 + channel2 + channel3 + channel4;
            var records = self.GetRecSetFromSelf(Set.DMR3FlexibleChannelPlanList);
            // Warns when any flexible channel plan record has a channel ID at or below the fixed
            // total. For example, counts of 10, 0, 0, 0 give a total of 10, so an ID of 7 warns,
            // while IDs all above 10 do not. An empty flexible list makes Any false.
            if (records.Any(a => a.GetFieldNotNull<IIntegerField>(Field.FLXCHANPLANLISTDLL_CHANNEL_ID).Value <= channelsCount))
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.TALVINOR_MSG_FLXCHALNLISTDLL_CANT_USE_FIXED_CHANNEL);
            }
            else
            {
                // Unregistering clears a warning left by an earlier run once no channel ID
                // conflicts any more.
                self.UnRegisterConcreteMessage();
            }
            // Returns true in both cases: a conflict only raises a warning and does not make the
            // record invalid.
            return true;
        }
        #endregion Record
        #endregion action

        #endregion Dmr3ChannelPlanList
    }
    #endregion Internal Constraints
}
