/*
 * Packs the telegram system alias as "Tel" followed by the record's one-based number, ignoring the
 * entered text.
 */
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// S5ENCTELEGRAM_SYSALIAS converter.
    /// </summary>
    [BLValueConverter("TelegramsListItems", "S5ENCTELEGRAM_SYSALIAS", ProductFamily.R2_2_2_1, "")]
    public class S5EnctelegramSysaliasConverter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            // RecNum 0 gives "Tel1" and RecNum 9 gives "Tel10"; invariant formatting keeps the
            // digits independent of culture.
            strField.CPValue = "Tel" + (strField.Parent.Cast<IRecord>().RecNum + 1).ToString(NumberFormatInfo.InvariantInfo);
        }
    }
}
