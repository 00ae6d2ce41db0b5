/*
 * Sets the DMR3 channel-plan band type, and the site-selection field DSS_CPLANBAND, from the radio
 * model's band instead of from packed data. UnPack reads the Band list field of the first
 * VirtualRadioModel record. It maps each recognised Band_Lov key to the
 * DMR3_CHAN_PLAN_BANDTYPE_Lov key of the same name. A band outside the nine listed values throws,
 * so the field is never written with an unmapped value.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3ChannelPlanList
{
    [BLValueConverter("DMR3ChannelPlanList", "DMR3_CHAN_PLAN_BANDTYPE", ProductFamily.XPR_Family, "")]
    [BLValueConverter("DMR3SiteSelectionSites", "DSS_CPLANBAND", ProductFamily.XPR_Family, "")]
    public class DMR3_CHAN_PLAN_BANDTYPE_Converter : CPListConverter
    {
        public DMR3_CHAN_PLAN_BANDTYPE_Converter() : base()
        {
            // Turning off the CP value check lets UnPack run even when this field has no packed
            // value of its own, since the result comes only from the model's Band field.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            String strVal = String.Empty;
            // The band comes from record 0 of the top-level VirtualRadioModel set, not from the
            // record that holds this field.
            IListField bandTypeField = (((INodePath)dlField).GetRecSetOfTopLevel("VirtualRadioModel")[0]).GetField("Band") as IListField;

            
            // Each branch pairs keys with identical names across the two lists. Adding a band to
            // Band_Lov needs a matching branch here, or unpacking throws.
            if (bandTypeField.Value == Consts.Band_Lov.BAND_VHF.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_VHF.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_300.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_300.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_350.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_350.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_8_900.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_8_900.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_800.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_800.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_900.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_900.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_UHF.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHF.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_UHFB2.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFB2.Key;
            }
            else if (bandTypeField.Value == Consts.Band_Lov.BAND_UHFWB.Key)
            {
                strVal = Consts.DMR3_CHAN_PLAN_BANDTYPE_Lov.BAND_UHFWB.Key;
            }
            else
            {
                // An unrecognised band stops unpacking instead of writing a default key.
                throw new Exception("unkonw band type");
            }
            (dlField as IListField).Value = strVal;
        }
    }
}
