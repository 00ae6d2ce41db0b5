/*
 * Stores the CM200 tone frequencies CP_RXTPLFREQ and CP_TXTTPLFREQ as whole tenths.
 */
using System;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_RXTPLFREQ", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_TXTTPLFREQ", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    public class CP_TXTTPLFREQ_Converter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IDecimalField decimalField = this.ConvertTo<IDecimalField>(dlField);
            // The value goes through double, and the cast to long drops any fraction, so 67.0
            // packs to 670 and 67.05 also packs to 670.
            decimalField.CPValue = (long)((double)decimalField.Value * 10);
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField decimalField = this.ConvertTo<IDecimalField>(dlField);
            // Decimal division keeps the tenth: a raw 670 unpacks to 67.0, and 1235 unpacks to
            // 123.5.
            decimalField.Value = Convert.ToDecimal(decimalField.CPValue, NumberFormatInfo.InvariantInfo) / 10;
        }
    }
}
