/*
 * Converts transmit power in watts to a logarithmic stored code, round(1280 × (log10(watts) + 3)),
 * and back, rounding read values to one decimal. The base converter skips the formula for
 * tiered-out fields on portable subscriber models and stores a whole number instead. The two band
 * subclasses always apply the formula on Malta Refresh or Tonga Plus models and otherwise defer to
 * the base. Each method reads the model from the first VirtualRadioModel record.
 */
#region Using Directives

using System;
using System.Globalization;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    //STARTUP2B_RQMT00012167-19: Radio TX Power Settings Calculations#PRITATRO-6002, add, for TC/TS/BR/DSR/DIS.

    /// <summary>
    /// TX power = 10^(TX Power Converter/1280-3)
    /// </summary>
    [BLValueConverter("Radios", "RS_MINTXPWR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("Radios", "RS_MAXTXPWR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("GeneralSettings", "RC_LIMTXPOW", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_DMTPL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "BR_DCTXPWER1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Tahoe)]
    [BLValueConverter("GeneralSettings", "BR_DCTXPWER1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Torlalio_Blur, "01.00.00-03.00.00")]
    [BLValueConverter("GeneralSettings", "BR_DCTXPWER2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Panama)]
    [BLValueConverter("GeneralSettings", "BR_DCTXPOWER3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Torlalio_Blur, "03.00.00")]
    [BLValueConverter("Radios", "RS_MINTXPWR2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("Radios", "RS_MAXTXPWR2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("Radios", "RS_MINIMUMTXPOWER3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Torlalio_Blur, "03.00.00")]
    [BLValueConverter("Radios", "RS_MAXIMUMTXPOWER3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Torlalio_Blur,"03.00.00")]
    public class Radio_TX_Power_Converter : AbstractBLValueConverter
    {
        // Example: 1 W gives 1280 × 3 = 3840, and 5 W gives 1280 × 3.69897 ≈ 4734.68, stored as
        // 4735.
        public override void Pack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            // On the tiered-out path Convert.ToInt64 on the decimal rounds to the nearest integer,
            // with halves going to even.
            if (DeviceRelatedUtil.IsPortableSubscriber((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]) && field.TieredOut)
            {
                field.CPValue = Convert.ToInt64(field.Value);
            }
            else
            {
                // Zero watts makes Log10 return negative infinity, which the check below catches
                // and stores as code 0.
                double radioTX = 1280d * (Math.Log10((double)(decimal)field.Value) + 3d);
                if (!double.IsNegativeInfinity(radioTX))
                {
                    // AwayFromZero sends a .5 result up, so 4734.5 becomes 4735.
                    field.CPValue = Convert.ToInt64(Math.Round(radioTX, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    // Code 0 reads back as 10^-3 = 0.001 W, which rounds to 0.0.
                    field.CPValue = 0;
                } 
            }
        }

        // Example: code 4735 gives 10^(4735 / 1280 − 3) = 10^0.69922 ≈ 5.003 W, shown as 5.0.
        public override void UnPack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            if (DeviceRelatedUtil.IsPortableSubscriber((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]) && field.TieredOut)
            {
                field.Value = Convert.ToDecimal(field.CPValue, NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // ToUInt64 requires a non-negative stored code, and dividing by 1280d keeps the
                // exponent fractional.
                decimal rawTX = Convert.ToDecimal(Math.Pow(10.0, (Convert.ToUInt64(field.CPValue, NumberFormatInfo.InvariantInfo) / 1280d - 3d)));
                // One-decimal rounding lets nearby codes show the same value: 3840 and 3841 both
                // read as 1.0.
                field.Value = Math.Round(rawTX, 1, MidpointRounding.AwayFromZero);
            }
        }
    }

    /// <summary>
    /// Special for Malta Refresh
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_TXLOWPWR1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("GeneralSettings", "RC_TXHGHPWR1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    public class Band1TXLowPower_W_Converter : Radio_TX_Power_Converter
    {
        /// <summary>
        /// On Malta Refresh models the formula applies without the tiered-out check; other models
        /// take the base path.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            if (DeviceRelatedUtil.IsMaltaRefresh((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                double radioTX = 1280d * (Math.Log10((double)(decimal)field.Value) + 3d);
                if (!double.IsNegativeInfinity(radioTX))
                {
                    field.CPValue = Convert.ToInt64(Math.Round(radioTX, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    field.CPValue = 0;
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }

        /// <summary>
        /// Mirrors Pack: Malta Refresh models always invert the formula, and others use the base
        /// rules.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            if (DeviceRelatedUtil.IsMaltaRefresh((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                decimal rawTX = Convert.ToDecimal(Math.Pow(10.0, (Convert.ToUInt64(field.CPValue, NumberFormatInfo.InvariantInfo) / 1280d - 3d)));
                field.Value = Math.Round(rawTX, 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }

    /// <summary>
    /// Special for Tonga
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_TXLOWPWR2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    [BLValueConverter("GeneralSettings", "RC_TXHGHPWR2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VLTMAX)]
    public class Band2TXLowPower_W_Converter : Radio_TX_Power_Converter
    {
        /// <summary>
        /// On Tonga Plus models the formula applies without the tiered-out check; other models take
        /// the base path.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            if (DeviceRelatedUtil.IsTongaPlus((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                double radioTX = 1280d * (Math.Log10((double)(decimal)field.Value) + 3d);
                if (!double.IsNegativeInfinity(radioTX))
                {
                    field.CPValue = Convert.ToInt64(Math.Round(radioTX, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    field.CPValue = 0;
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }

        /// <summary>
        /// Mirrors Pack: Tonga Plus models always invert the formula, and others use the base
        /// rules.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IDecimalField field = dlField as IDecimalField;
            if (DeviceRelatedUtil.IsTongaPlus((dlField as INodePath).GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                decimal rawTX = Convert.ToDecimal(Math.Pow(10.0, (Convert.ToUInt64(field.CPValue, NumberFormatInfo.InvariantInfo) / 1280d - 3d)));
                field.Value = Math.Round(rawTX, 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }
}
