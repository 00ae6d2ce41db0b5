/*
 * Packs RS_MACADDR1 for XPR_MAC_SERIES as part 1 of RS_MACADDR split on ':'. This matches its
 * place in the list RsMacaddrConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_MACADDR1,
        ProductFamily.XPR_MAC_SERIES, "")]
    public class RsMacaddr1Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsMacaddr1Converter()
            :base(DataLayer.FieldNames.RS_MACADDR, ':', 1)
        {

        }
    }
}
