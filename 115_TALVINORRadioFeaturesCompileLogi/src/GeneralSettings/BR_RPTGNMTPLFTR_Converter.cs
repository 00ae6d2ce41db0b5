/*
 * Converts the BR_RPTGNMTPLFTR numeric field in half-unit steps offset by 6.5. Pack turns the
 * shown value into an integer CPValue and UnPack turns it back. Both throw for a field that is not
 * an INumericField.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "BR_RPTGNMTPLFTR", ProductFamily.SLC8000, "")]
    public class BR_RPTGNMTPLFTR_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            INumericField uiField = dlField as INumericField;
            if (uiField != null)
            {
                // The value is parsed with invariant culture. -3.0 gives (-3 + 6.5) * 2 = 7, 0
                // gives 13, and 0.3 gives 13.6, which is cut to 13.
                uiField.CPValue = (int)((Convert.ToDouble(uiField.GetFieldValue(), NumberFormatInfo.InvariantInfo) + 6.5) * 2d);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
        public override void UnPack(IField dlField)
        {
            INumericField uiField = dlField as INumericField;
            if (uiField != null)
            {
                // 13 is 6.5 * 2, so CPValue 7 returns -3 and CPValue 13 returns 0.
                uiField.SetFieldValue((Convert.ToInt32(uiField.CPValue, NumberFormatInfo.InvariantInfo) - 13) / 2d);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
