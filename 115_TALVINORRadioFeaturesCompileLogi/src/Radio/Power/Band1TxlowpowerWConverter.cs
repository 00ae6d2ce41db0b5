/*
 * Packs and unpacks the band-1 low and high transmit power fields. For Malta Refresh models it
 * applies the logarithmic formula directly. For every other model it defers to
 * RadioTxPowerConverter, with its subscriber shortcut and error wrapping.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio.Power
{
    [BLValueConverter("GeneralSettings", FieldId.RC_TXLOWPWR1, (ProductFamily)11958, "")]
    [BLValueConverter("GeneralSettings", FieldId.RC_TXHGHPWR1, (ProductFamily)11958, "")]
    public class Band1TxlowpowerWConverter : RadioTxPowerConverter
    {
        public override void Pack(IField dlField)
        {
            var txlowpowerField = dlField.Cast<IDecimalField>();
            // This path skips the base class's tiered-out subscriber check and its
            // LegacyCommonException wrapping, so errors surface as thrown.
            if (DeviceRelatedUtil.IsMaltaRefresh(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>()))
            {
                // Example: GUI 0.1 gives 1280·(−1+3) = 2560. A Value of 0 yields negative
                // infinity, stored as 0. A negative Value yields NaN, which Convert.ToInt64
                // rejects with an exception.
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
            if (DeviceRelatedUtil.IsMaltaRefresh(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>()))
            {
                // CP 2560 unpacks to 10^(2−3) = 0.1, and CP 0 to 0.001, which rounds to 0.0.
                var value = Convert.ToDecimal(Math.Pow(10, Convert.ToUInt64(txlowpowerField.CPValue, NumberFormatInfo.InvariantInfo) / 1280.0 - 3));
                txlowpowerField.Value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
                return;
            }
            base.UnPack(dlField);
        }
    }
}
