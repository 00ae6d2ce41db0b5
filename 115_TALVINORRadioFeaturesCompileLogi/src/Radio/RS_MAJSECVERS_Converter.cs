/*
 * Fills RS_MAJSECVERS at pack time from the first dot-separated part of the sibling RS_SECVERS
 * string. It keeps only the digits of that part, and at most two of them.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for RS_MAJSECVERS
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "RS_MAJSECVERS",
                      ProductFamily.MOSCOW | ProductFamily.POSEIDON)]
    public class RS_MAJSECVERS_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Convert from .NET type to compiled number
        /// </summary>
        /// <param name="dlField">the specified field</param>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IStrField>(dlField);
            var s = ConvertTo<IStrField>(dlField.GetSibling(BLConstants.RS_SECVERS) as IField);
            // A value with no dot gives a single part, so the whole string is used as the first
            // part.
            var radioSecVersprtions = s.Value.Split('.');

            // Drops every non-digit character. For example, "V12a3" becomes "123", and the length
            // check then trims it to "12".
            var numericMajValue = Regex.Replace(radioSecVersprtions[0], @"\D", "");

            // An empty result or a one-digit result is stored as it is.
            if (numericMajValue.Length > 2) numericMajValue = numericMajValue.Substring(0, 2);
            field.CPValue = numericMajValue;
        }
    }
}
