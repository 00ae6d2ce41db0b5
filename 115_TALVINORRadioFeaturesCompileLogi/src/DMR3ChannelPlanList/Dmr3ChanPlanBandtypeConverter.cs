/*
 * Fills the channel-plan band-type list field, registered for two tables, from the band chosen on
 * the radio model rather than from the field's own codeplug data. UnPack reads the Band list of
 * the first VirtualRadioModel record, matches it against the Band_Lov keys and writes the matching
 * DMR3_CHAN_PLAN_BANDTYPE_Lov key into this field; Pack is inherited unchanged from
 * CPListConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3ChannelPlanList
{
    /// <summary>
    /// Converter for DMR3 Channel Plan BandType.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// 0x0044
    /// </summary>
    [BLValueConverter("DMR3SiteSelectionSites", "DSS_CPLANBAND", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BLValueConverter("DMR3ChannelPlanList", "DMR3_CHAN_PLAN_BANDTYPE", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class Dmr3ChanPlanBandtypeConverter : CPListConverter
    {
        public Dmr3ChanPlanBandtypeConverter()
        {
            // Cleared because UnPack never reads this field's own CPValue; the result comes from
            // the model's band.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var resultCPValue = string.Empty;
            // Precondition: the top-level VirtualRadioModel record set holds at least one record,
            // since index 0 is taken, and that record has a Band field.
            var bandField = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].GetFieldNotNull<IListField>("Band");
            // Each Band_Lov key maps to the band-type key of the same name, for example BAND_UHF
            // to DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF, and the first match wins.
            if (bandField.Value == Band_Lov.BAND_VHF.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_300.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_350.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_8_900.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_800.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_900.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_UHF.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_UHFB2.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_UHFWB.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key;
            }
            else if (bandField.Value == Band_Lov.BAND_350_470.Key)
            {
                resultCPValue = DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350_470.Key;
            }
            else
            {
                // A band with no counterpart in this chain stops the unpack with an exception
                // instead of leaving the field empty, so any new Band_Lov entry needs its own
                // branch here.
                throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "Unknown band type {0} with value {1}", dlField != null ? dlField.FullName : null, bandField.Value));
            }

            dlField.Cast<IListField>().Value = resultCPValue;
        }
    }
}
