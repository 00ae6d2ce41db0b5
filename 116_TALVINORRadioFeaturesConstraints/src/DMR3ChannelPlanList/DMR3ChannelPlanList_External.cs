namespace TALVINOR.RadioFeatures.Constraints.DMR3ChannelPlanList
{
    using System;
    using System.Linq;
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// External constraint, call by outside modules, such as UI, MergeRecSet.
    /// </summary>
    [ConstraintSettingClass("DMR3ChannelPlanList", ConstraintLevel.External)]
    public static class DMR3ChannelPlanList_External
    {
        ///BMIR8425421_Sending 'Select Radio Model' as 'VHF' instead of 'UHF' when default UHF is not possible
        /// <summary>
        /// FrequecnyBand_Default in external
        /// </summary>
        /// <param name="self">self node</param>
        /// <returns>Frequency's default value</returns>
        [HostNode("Default", "DMR3_CHAN_PLAN_BANDTYPE")]
        [ReferSet("VirtualRadioModel")]   // VirtualRadioModel for the PlanListBand relation
        public static string FrequecnyBand_Default(INode self)
        {
            // The count includes the new record, so more than one means another plan already
            // exists.
            bool someChannelPlanCreated = (self.Parent as IRecord).RecSet.TotalNum > 1;

            // Only the first plan takes its band from the radio model. Later plans always default
            // to UHF.
            if (someChannelPlanCreated) // Only first one can create base on Radio model
            {
                return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }


            // Only the first radio model record is used, and GetBand receives null when no model
            // exists.
            var selectedModel = self.GetRecSetOfTopLevel("VirtualRadioModel").FirstOrDefault();

            string band = DeviceRelatedUtil.GetBand(selectedModel);

            // Each known band is passed through unchanged.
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

            // A band not listed above falls back to UHF.
            return DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
        }
        //End of BMIR8425421_Sending 'Select Radio Model' as 'VHF' instead of 'UHF' when default UHF is not possible
    }
}
