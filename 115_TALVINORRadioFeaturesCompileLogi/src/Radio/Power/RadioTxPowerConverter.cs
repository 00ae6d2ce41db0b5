/*
 * Converts transmit-power fields between a decimal GUI value and a logarithmic CP integer, CP =
 * round(1280·(log10(GUI)+3)), for the field ids and family arguments listed on the class. Portable
 * subscriber models whose field is tiered out skip the formula and copy the number as is, both
 * ways. Pack and UnPack wrap any failure in LegacyCommonException with the field name, the values
 * and both flags. The Band1 and Band2 converters fall back here for the models they do not handle.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio.Power
{
    [BLValueConverter("Radios", FieldId.RS_MINTXPWR, (ProductFamily)11958, "")]
    [BLValueConverter("Radios", FieldId.RS_MAXTXPWR, (ProductFamily)11958, "")]
    [BLValueConverter("GeneralSettings", FieldId.RC_LIMTXPOW, (ProductFamily)8374, "")]
    [BLValueConverter("GeneralSettings", FieldId.RC_DMTPL, (ProductFamily)8374, "")]
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPWER1, (ProductFamily)16, "")]
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPWER1, (ProductFamily)32, "01.00.00-03.00.00")]
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPWER2, (ProductFamily)48, "")]
    [BLValueConverter("GeneralSettings", FieldId.BR_DCTXPOWER3, (ProductFamily)32, "03.00.00")]
    [BLValueConverter("Radios", FieldId.RS_MINTXPWR2, (ProductFamily)11958, "")]
    [BLValueConverter("Radios", FieldId.RS_MAXTXPWR2, (ProductFamily)11958, "")]
    [BLValueConverter("Radios", FieldId.RS_MINIMUMTXPOWER3, (ProductFamily)32, "03.00.00")]
    [BLValueConverter("Radios", FieldId.RS_MAXIMUMTXPOWER3, (ProductFamily)32, "03.00.00")]
    public class RadioTxPowerConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var txPowerField = dlField.Cast<IDecimalField>();

            // Declared outside the try so the catch message can report them; they stay false if
            // the failure happened before they were set.
            var isSubscriber = false;
            var fieldTieredOut = false;

            try
            {
                // Needs at least one VirtualRadioModel record, or the index throws and the catch
                // wraps it.
                isSubscriber = DeviceRelatedUtil.IsPortableSubscriber(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>());
                fieldTieredOut = txPowerField.TieredOut;

                if (isSubscriber && fieldTieredOut)
                {
                    // Convert.ToInt64 on a decimal rounds to the nearest integer with ties to
                    // even, so 2.5 packs as 2 and 3.5 as 4.
                    txPowerField.CPValue = Convert.ToInt64(txPowerField.Value);
                    return;
                }

                // Example: GUI 0.5 gives 1280·(−0.30103+3) ≈ 3454.68, stored as 3455.
                var value = 1280 * (Math.Log10((double)txPowerField.Value) + 3);

                // A Value of 0 makes Log10 return negative infinity, stored as 0. A negative Value
                // gives NaN, the Int64 conversion throws, and the catch wraps it with code 101201.
                if (!double.IsNegativeInfinity(value))
                {
                    txPowerField.CPValue = Convert.ToInt64(Math.Round(value, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    txPowerField.CPValue = 0;
                }
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException((CommonErrorCode)101201,
                    FormattableString.Invariant($"{dlField?.FullName}: GuiValue {txPowerField.Value}, CPValue {txPowerField?.CPValue}, isSubscriber {isSubscriber}, fieldTieredOut {fieldTieredOut}"),
                    ex);
            }
        }

        public override void UnPack(IField dlField)
        {
            var isSubscriber = false;
            var fieldTieredOut = false;

            try
            {
                var txPowerField = dlField.Cast<IDecimalField>();
                isSubscriber = DeviceRelatedUtil.IsPortableSubscriber(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0].Cast<IRecord>());
                fieldTieredOut = txPowerField.TieredOut;

                if (isSubscriber && fieldTieredOut)
                {
                    // Tiered-out subscriber fields carry the plain number, so CP 3 unpacks to GUI
                    // 3.
                    txPowerField.Value = Convert.ToDecimal(txPowerField.CPValue, NumberFormatInfo.InvariantInfo);
                }
                else
                {
                    // CP 3455 gives 10^(2.69922−3) ≈ 0.5003, rounded to 0.5. A negative or
                    // non-numeric CPValue makes Convert.ToUInt64 throw, which the catch wraps with
                    // code 101202.
                    var value = Convert.ToDecimal(Math.Pow(10, Convert.ToUInt64(txPowerField.CPValue, NumberFormatInfo.InvariantInfo) / 1280.0 - 3));
                    txPowerField.Value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
                }
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException((CommonErrorCode)101202,
                    FormattableString.Invariant($"{dlField?.FullName}: CPValue {dlField?.CPValue}, isSubscriber {isSubscriber}, fieldTieredOut {fieldTieredOut}"),
                    ex);
            }
        }
    }
}
