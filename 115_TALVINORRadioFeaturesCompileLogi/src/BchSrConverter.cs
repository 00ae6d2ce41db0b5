/*
 * Converts a hex-string field to a device integer and back: packing parses the text as base 16 and
 * multiplies by 16, and unpacking divides by 16 and writes the result back as uppercase hex.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Operations.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MDCSystems", "MDCSYS_GRPID", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_MDC)]
    public class BchSrConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {

            var strField = dlField.Cast<IStrField>();
            var integer = Convert.ToInt64(strField.Value, 16);
            // For a Value of "1A", the parsed 26 is stored as 416.
            strField.CPValue = integer*16;
        }

        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            // 416 / 16 gives 26, which is formatted as "1A" and then zero-padded on the left to
            // MaxLength.
            var unpackValue = (Convert.ToInt64(strField.CPValue, CultureInfo.InvariantCulture.NumberFormat)/16).ToString("X", CultureInfo.InvariantCulture);
            strField.Value = CompileUtility.PadLeftWithZero(unpackValue, strField.MaxLength);
        }
    }
}
