/*
 * Packs RI_LPGYEAR as part 0 of RI_LPGDATE split on '/'. It then shortens the packed year to two
 * digits, which reverses the century prefix that RiLpgdateConverter adds on unpack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RI_LPGYEAR,
        ProductFamily.XPR_D5100, "")]
    public class RiLpgyearConverter : ConcatwithPackonlyconverter<IStrField>
    {
        public RiLpgyearConverter()
            :base(DataLayer.FieldNames.RI_LPGDATE, '/', 0)
        {           
        }

        public override void Pack(IField dlField)
        {
            base.Pack(dlField);

            //Edit to get YY from YYYY
           var dlValue = dlField.Cast<IStrField>();
           // Substring(2, 2) keeps the third and fourth characters, so "2024" becomes "24". A
           // CPValue shorter than four characters throws ArgumentOutOfRangeException.
           dlValue.CPValue = (dlValue.CPValue as string).Substring(2,2);
        }
    }
}
