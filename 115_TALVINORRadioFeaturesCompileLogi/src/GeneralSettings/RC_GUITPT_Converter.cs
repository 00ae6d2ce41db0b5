/*
 * Maps the RC_GUITPT list onto the RC_TPTEN and RC_ANLGTPTEN flags and back. Pack clears RC_TPTEN
 * only for NONE or ANALOGCHOICE and clears RC_ANLGTPTEN only for NONE or DIGITALCHOICE, so any
 * other list choice sets both. UnPack reads the two flags' CPValues as a 2-bit number and picks
 * the matching choice, so the flags must be loaded before it runs.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //D-6646 Bit5: Telephone Call Control Transpond Status
    //       D-6655 Bit6: Analog Signaling (CTDTMF)Transpond Status
    // D-6662
    [BLValueConverter("GeneralSettings", "RC_GUITPT", ProductFamily.ECIS, "")]
    public class RC_GUITPT_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IBoolField sibling_RC_TPTEN = dlField.GetSibling("RC_TPTEN") as IBoolField;
            IBoolField sibling_RC_ANLGTPTEN = dlField.GetSibling("RC_ANLGTPTEN") as IBoolField;
            // RC_ANLGTPTEN is bit 1 and RC_TPTEN is bit 0. DIGITALCHOICE packs to 0 + 1 = 1,
            // ANALOGCHOICE to 2 + 0 = 2, NONE to 0, and any other choice to 3.
            int value = (Convert.ToInt32(sibling_RC_ANLGTPTEN.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) << 1) +
                Convert.ToInt32(sibling_RC_TPTEN.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);

            (dlField as IListField).Value = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(value);
        }
    }

    //D-6646 Bit5: Telephone Call Control Transpond Status
    [BLValueConverter("GeneralSettings", "RC_TPTEN", ProductFamily.ECIS, "")]
    public class RC_TPTEN_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField sibling_RC_GUITPT = dlField.GetSibling("RC_GUITPT") as IListField;
            // Each flag is cleared for the choice that selects only the other kind, so each single
            // choice sets exactly one flag.
            if (sibling_RC_GUITPT.Value == RC_GUITPT_Lov.NONE.Key || sibling_RC_GUITPT.Value == RC_GUITPT_Lov.ANALOGCHOICE.Key)
            {
                (dlField as IBoolField).CPValue = false;
            }
            else
            {
                (dlField as IBoolField).CPValue = true;
            }
        }
    }

    //D-6655 Bit6: Analog Signaling (CTDTMF)Transpond Status
    [BLValueConverter("GeneralSettings", "RC_ANLGTPTEN", ProductFamily.ECIS, "")]
    public class RC_ANLGTPTEN_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField sibling_RC_GUITPT = dlField.GetSibling("RC_GUITPT") as IListField;
            if (sibling_RC_GUITPT.Value == RC_GUITPT_Lov.NONE.Key || sibling_RC_GUITPT.Value == RC_GUITPT_Lov.DIGITALCHOICE.Key)
            {
                (dlField as IBoolField).CPValue = false;
            }
            else
            {
                (dlField as IBoolField).CPValue = true;
            }
        }
    }
}
