/*
 * Scales the tone frequency for both CP_TXTTPLFREQ and CP_RXTPLFREQ. Pack stores ten times the
 * decimal value as a whole number, and UnPack divides the stored number by ten.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_TXTTPLFREQ",
        ProductFamily._P25_TRBO)]
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_RXTPLFREQ",
        ProductFamily._P25_TRBO)]
    public class CpTxttplfreqConverter : AbstractBLValueConverter 
    {
        public override void Pack(IField dlField)
        {
            IDecimalField fd_txttplfreq = dlField.Cast<IDecimalField>();
            double freq = 10.0;
            // The long cast truncates toward zero. For example, 71.95 becomes 719.5 and packs as
            // 719, so any digit past the first decimal is lost.
            fd_txttplfreq.CPValue = (long)((double)fd_txttplfreq.Value * freq);
        }
        public override void UnPack(IField dlField) 
        {
            IDecimalField fd_txttplfreq = dlField.Cast<IDecimalField>();
            decimal freq = 10.0m;
            // Decimal division gives an exact single decimal place, so 719 unpacks to 71.9 and 670
            // unpacks to 67.0.
            fd_txttplfreq.Value = (Convert.ToDecimal(fd_txttplfreq.CPValue, NumberFormatInfo.InvariantInfo)
                / freq);
        }
    }
}
