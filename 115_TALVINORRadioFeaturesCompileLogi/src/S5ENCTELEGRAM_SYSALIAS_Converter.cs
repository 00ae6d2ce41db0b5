/*
 * Packs the TelegramsListItems field S5ENCTELEGRAM_SYSALIAS, write-only, as a generated alias
 * built from the owning record's position.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("TelegramsListItems", "S5ENCTELEGRAM_SYSALIAS", ProductFamily.Tahiti)]
    public class S5ENCTELEGRAM_SYSALIAS_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var strField = ConvertTo<IStrField>(dlField);
            // RecNum 0 yields "Tel1" and RecNum 9 yields "Tel10". The number is formatted with
            // invariant culture, so no digit grouping or culture-specific digits appear.
            strField.CPValue = "Tel" + ((strField.Parent as IRecord).RecNum + 1).ToString(NumberFormatInfo.InvariantInfo);
        }
    }
}
