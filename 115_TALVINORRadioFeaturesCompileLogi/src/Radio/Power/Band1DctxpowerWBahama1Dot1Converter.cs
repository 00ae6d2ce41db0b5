/*
 * Converts BR_DCTXPWER1 between a decimal GUI value and a logarithmic CP integer, CP =
 * round(1280·(log10(GUI)+3)). Unpacking inverts this and rounds to one decimal. For Andros models
 * the pack input is taken from the BR_DCTXPWER12V sibling, which Dctxpower12VwConverter fills on
 * unpack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio.Power
{
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPWER1, (ProductFamily)32, "03.00.00")]
    public class Band1DctxpowerWBahama1Dot1Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var brDctxpwer1Field = dlField.Cast<IDecimalField>();
            var radioModel = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>();
            var guiValue = 0m;
            // Andros models read BR_DCTXPWER12V, so that field must hold the wanted value before
            // this field is packed.
            if (DeviceRelatedUtil.IsAndros(radioModel))
            {
                guiValue = dlField.GetSiblingNotNull<IDecimalField>(FieldId.BR_DCTXPWER12V).Value;
            }
            else
            {
                guiValue = brDctxpwer1Field.Value;
            }

            // Example: GUI 5 gives 1280·3.69897 ≈ 4734.68, stored as 4735. GUI 0 gives negative
            // infinity and is stored as 0.
            var value = 1280 * (Math.Log10((double)guiValue) + 3);

            if (!double.IsNegativeInfinity(value))
            {
                brDctxpwer1Field.CPValue = Convert.ToInt64(Math.Round(value, 0, MidpointRounding.AwayFromZero));
            }
            else
            {
                brDctxpwer1Field.CPValue = 0;
            }
        }

        public override void UnPack(IField dlField)
        {
            var brDctxpwer1Field = dlField.Cast<IDecimalField>();

            // CP 4735 gives 10^(3.69922−3) ≈ 5.0003, rounded to 5.0. CP 0 gives 0.001, rounded to
            // 0.0.
            var guiValue = Convert.ToDecimal(Math.Pow(10, Convert.ToUInt64(brDctxpwer1Field.CPValue, NumberFormatInfo.InvariantInfo) / 1280.0 - 3));

            brDctxpwer1Field.Value = Math.Round(guiValue, 1, MidpointRounding.AwayFromZero);

        }
    }
}
