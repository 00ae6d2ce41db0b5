/*
 * Fills RS_MINSECVERS at pack time from the third dot-separated part of the sibling RS_SECVERS
 * string, cut to at most two characters. Non-digit characters are kept.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for RS_MINSECVERS
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                         "RS_MINSECVERS",
                        ProductFamily.MOSCOW | ProductFamily.POSEIDON)]
    public class RS_MINSECVERS_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Convert from .NET type to compiled number
        /// </summary>
        /// <param name="dlField">the specified field</param>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IStrField>(dlField);
            var s = ConvertTo<IStrField>(dlField.GetSibling(BLConstants.RS_SECVERS) as IField);
            var radioSecVersportions = s.Value.Split('.');

            // Needs at least two dots in RS_SECVERS. With fewer, index 2 is out of range and an
            // IndexOutOfRangeException is thrown.
            var numericMinValue = radioSecVersportions[2];

            // Example: "1.2.345" gives "345", which is cut to "34".
            if (numericMinValue.Length > 2) numericMinValue = numericMinValue.Substring(0, 2);
            field.CPValue = numericMinValue;
        }
    }
}
