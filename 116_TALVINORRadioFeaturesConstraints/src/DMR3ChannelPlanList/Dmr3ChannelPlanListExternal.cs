/*
 * Chooses the default frequency band of a DMR3 channel plan record. When the list already holds
 * more than one record, the default is UHF. Otherwise the band of the first VirtualRadioModel
 * record, read through DeviceRelatedUtil.GetBand, is mapped to the matching band key, with UHF as
 * the fallback for anything unrecognized.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3ChannelPlanList
{
    #region ExternalConstraints

    [ConstraintSettingClass(ConstraintName.Dmr3ChannelPlanList, ConstraintLevel.Unit_External)]
    public static class Dmr3ChannelPlanListExternal
    {
        #region Dmr3ChannelPlanList

        #region action

        #region Constraint_DMR3_CHAN_PLAN_LIST_FrequencyBand_VPM_Hosted_MinTypical-206560
        [HostNode(Order.Default, Field.DMR3_CHAN_PLAN_BANDTYPE)]
        [ReferSet(Set.VirtualRadioModel)]
        public static string FrequecnyBand_Default(INode self)
        {
            // TotalNum counts the records in the set that owns this field's record, so the radio
            // model is consulted only while the list holds at most one record.
            var recordCount = (self.Cast<IListField>().Parent as IRecord).RecSet.TotalNum;
            if (recordCount > 1)
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }
            // FirstOrDefault takes only the first VirtualRadioModel record; other records in that
            // set do not affect the default.
            var band = DeviceRelatedUtil.GetBand(self.GetRecSetOfTopLevel(Set.VirtualRadioModel).FirstOrDefault());
            // Each branch returns the key it has just matched, so a recognized band passes through
            // unchanged and the chain acts as a filter to the listed keys.
            if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
            }
            else if (band.Equals(DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key))
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key;
            }
            else
            {
                // Any band not listed above defaults to UHF, the same result as the multi-record
                // case.
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }
        }
        #endregion Constraint_DMR3_CHAN_PLAN_LIST_FrequencyBand_VPM_Hosted_MinTypical-206560
        #endregion action
        #endregion Dmr3ChannelPlanList
    }
    #endregion Interior Constraints
}
