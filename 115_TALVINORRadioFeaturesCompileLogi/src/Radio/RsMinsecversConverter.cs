/*
 * Packs RS_MINSECVERS for VL2 from the third dot-separated part of the sibling RS_SECVERS, cut to
 * at most two characters with non-digits kept.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_MINSECVERS,
        ProductFamily.VL2, "")]
    public class RsMinsecversConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var dlValue = dlField.Cast<IStrField>();
            var dlSecVers = dlField.GetSiblingNotNull<IStrField>(DataLayer.FieldNames.RS_SECVERS);

            // For "R02.10.05" this is "05". Fewer than two dots throws IndexOutOfRangeException.
            var value = dlSecVers.Value.Split('.')[2];
            if (value.Length > 2) { value = value.Substring(0, 2); }

            dlValue.CPValue = value;
        }
    }
}
