/*
 * Fills RS_MIDSECVERS at pack time from the second dot-separated part of the sibling RS_SECVERS
 * string, cut to at most two characters. Unlike the major part, non-digit characters are kept
 * here.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for RS_MIDSECVERS
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "RS_MIDSECVERS",
                      ProductFamily.MOSCOW | ProductFamily.POSEIDON)]
    public class RS_MIDSECVERS_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Convert from .NET type to compiled number
        /// </summary>
        /// <param name="dlField">the specified field</param>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IStrField>(dlField);
            var s = ConvertTo<IStrField>(dlField.GetSibling(BLConstants.RS_SECVERS) as IField);
            var radioSecVersprtions = s.Value.Split('.');

            // Needs at least one dot in RS_SECVERS. With none, index 1 is out of range and an
            // IndexOutOfRangeException is thrown.
            var numericMidValue = radioSecVersprtions[1];

            // Example: "1.234.5" gives "234", which is cut to "23".
            if (numericMidValue.Length > 2) numericMidValue = numericMidValue.Substring(0, 2);
            field.CPValue = numericMidValue;
        }
    }
}
