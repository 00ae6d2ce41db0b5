/*
 * Converts the BR_CWIDRATE integer field between Value and CPValue on a step of 5 starting at 15.
 * Pack fills CPValue from Value, and UnPack rebuilds Value from CPValue. Both throw when the field
 * is not an IIntegerField.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "BR_CWIDRATE", ProductFamily.SLC8000, "")]
    public class BR_CWIDRATE_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField uiField = dlField as IIntegerField;
            if (uiField != null)
            {
                // The division is done in double and then cast to int, which truncates toward
                // zero. Value 42 packs to 5, the same as 40, and 12 packs to 0.
                uiField.CPValue = (int)((Convert.ToInt32(uiField.Value) - 15) / 5d);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
        public override void UnPack(IField dlField)
        {
            IIntegerField uiField = dlField as IIntegerField;
            if (uiField != null)
            {
                // This is the inverse of Pack because 3 * 5 = 15, so CPValue 5 gives (5 + 3) * 5 =
                // 40.
                uiField.Value = (Convert.ToInt32(uiField.CPValue, NumberFormatInfo.InvariantInfo) + 3) * 5;
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
