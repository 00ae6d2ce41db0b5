/*
 * Unpacks RI_LPGDATE for XPR_D5100 by joining the year, month, day, hour and minutes fields with
 * '/'. It then prefixes the century digits taken from the clock at run time. The five part
 * converters (RiLpgyear and the others) split this value back by position.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RI_LPGDATE,
        ProductFamily.XPR_D5100, "")]
    public class RiLpgdateConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RiLpgdateConverter()
            :base('/', 
            DataLayer.FieldNames.RI_LPGYEAR, 
            DataLayer.FieldNames.RI_LPGMONTH, 
            DataLayer.FieldNames.RI_LPGDAY, 
            DataLayer.FieldNames.RI_LPGHOUR, 
            DataLayer.FieldNames.RI_LPGMINUTES)
        {
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);

            //Prefix the current century to get YYYY from YY
            var dlValue = dlField.Cast<IStrField>();

            // Integer division drops the last two digits, so 2024 becomes 2000, the string "2000"
            // is cut to "20", and an unpacked value starting with "24" becomes "2024".
            var currentyear = (DateTime.Now.Year / 100) * 100;
            var value = currentyear.ToString(NumberFormatInfo.InvariantInfo);
            value = value.Substring(0,value.Length-2);
            dlValue.Value = value + dlValue.Value;    
        }
    }
}
