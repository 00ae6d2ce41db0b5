/*
 * Packs RS_MAJSECVERS for VL2 from the sibling RS_SECVERS string. It keeps only the digits of the
 * text before the first '.', cut to at most two characters.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_MAJSECVERS,
        ProductFamily.VL2, "")]
    public class RsMajsecversConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var dlValue = dlField.Cast<IStrField>();
            var dlSecVers = dlField.GetSiblingNotNull<IStrField>(DataLayer.FieldNames.RS_SECVERS);

            // Split('.')[0] is the whole string when there is no dot, so this part always exists.
            var value = dlSecVers.Value.Split('.')[0];
            // Non-digits are removed before truncation, so "R02.10.05" gives "R02", then "02", and
            // "V123" gives "123", then "12".
            value = Regex.Replace(value, @"\D", "");
            if (value.Length > 2) { value = value.Substring(0, 2); }

            dlValue.CPValue = value;
        }
    }
}
