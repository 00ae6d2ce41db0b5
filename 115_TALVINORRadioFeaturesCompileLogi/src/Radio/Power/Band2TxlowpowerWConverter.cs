/*
 * Packs and unpacks the band-2 low and high transmit power fields. For Tonga Plus models it
 * applies the logarithmic formula directly. For every other model it defers to
 * RadioTxPowerConverter, with its subscriber shortcut and error wrapping.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio.Power
{
    [BLValueConverter("GeneralSettings", FieldId.RC_TXLOWPWR2, (ProductFamily)11958, "")]
    [BLValueConverter("GeneralSettings", FieldId.RC_TXHGHPWR2, (ProductFamily)11958, "")]
    public class Band2TxlowpowerWConverter : RadioTxPowerConverter
    {
        public override void Pack(IField dlField)
        {
            var txlowpowerField = dlField.Cast<IDecimalField>();
            // This path skips the base class's tiered-out subscriber check and its
            // LegacyCommonException wrapping, so errors surface as thrown.
            if (DeviceRelatedUtil.IsTongaPlus(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>()))
            {
                // Example: GUI 1 gives 1280·(0+3) = 3840. A Value of 0 yields negative infinity,
                // stored as 0. A negative Value yields NaN, which Convert.ToInt64 rejects.
                var value = 1280 * (Math.Log10((double)txlowpowerField.Value) + 3);

                if (!double.IsNegativeInfinity(value))
                {
                    txlowpowerField.CPValue = Convert.ToInt64(Math.Round(value, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    txlowpowerField.CPValue = 0;
                }

                return;
            }
            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            var txlowpowerField = dlField.Cast<IDecimalField>();
            if (DeviceRelatedUtil.IsTongaPlus(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>()))
            {
                // CP 3840 unpacks to 10^(3−3) = 1.0, and CP 1280 to 10^(−2), which rounds to 0.0.
                var value = Convert.ToDecimal(Math.Pow(10, Convert.ToUInt64(txlowpowerField.CPValue, NumberFormatInfo.InvariantInfo) / 1280.0 - 3));
                txlowpowerField.Value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
                return;
            }
            base.UnPack(dlField);
        }
    }
}
