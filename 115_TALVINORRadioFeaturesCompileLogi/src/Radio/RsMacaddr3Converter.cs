/*
 * Packs RS_MACADDR3 for XPR_MAC_SERIES as part 3 of RS_MACADDR split on ':'. This matches its
 * place in the list RsMacaddrConverter joins.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RS_MACADDR3,
        ProductFamily.XPR_MAC_SERIES, "")]
    public class RsMacaddr3Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RsMacaddr3Converter()
            :base(DataLayer.FieldNames.RS_MACADDR, ':', 3)
        {

        }
    }
}
