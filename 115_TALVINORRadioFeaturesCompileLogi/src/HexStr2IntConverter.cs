/*
 * Converts a hexadecimal text field to and from a 64-bit stored integer. Pack parses the displayed
 * string in base 16, and UnPack prints the stored number as uppercase hex and passes it to
 * CompileUtility.PadLeftWithZero with the field's MaxLength.
 */
#region Using Directives

using System;
using System.Globalization;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MDCSystems", "MDCSYS_PRMID", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MDC1200)]
    public class HexStr2IntConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            // Base-16 parsing takes at most 16 hex digits; a longer string overflows Int64 and
            // throws.
            field.CPValue = Convert.ToInt64(field.Value, 16);
        }

        public override void UnPack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            string strTemp = Convert.ToString(Convert.ToInt64(field.CPValue, NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();
            field.Value = CompileUtility.PadLeftWithZero(strTemp, field.MaxLength);
        }
    }
}
