/*
 * Converts three EDACS_VIEW rental timer fields between hours shown in the GUI and minutes in the
 * packed value. Pack multiplies by 60 and UnPack divides by 60, so 1.5 hours packs as 90 and 90
 * unpacks as 1.5. A field that is not decimal throws on either path instead of being skipped.
 */
using BL.Compile.Interface.Converters;
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_RENTALEXPIRYREMINDER", ProductFamily.EDACS_VIEW, "")]
    [BLValueConverter("GeneralSettings", "RC_RENTALEXTENSIONTIME", ProductFamily.EDACS_VIEW, "")]
    [BLValueConverter("GeneralSettings", "RC_RENTALPERIOD", ProductFamily.EDACS_VIEW, "")]
    public class Hour2Minutes_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                // Decimal arithmetic keeps fractional hours exact; for example, 0.25 hours packs
                // as 15 minutes.
                decimalField.CPValue = Convert.ToDecimal(decimalField.Value, NumberFormatInfo.InvariantInfo) * 60;
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                // A minute count that is not a multiple of 60 gives a fractional hour; for
                // example, 45 unpacks as 0.75. Invariant culture keeps the parse independent of
                // locale.
                decimalField.Value = Convert.ToDecimal(decimalField.CPValue, NumberFormatInfo.InvariantInfo) / 60;
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }

    }
}
