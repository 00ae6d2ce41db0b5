/*
 * Registers a pack-only converter for part 1 of RC_BTPHWADDRSPP. The base class is given the
 * combined field name, a ':' delimiter and index 1.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTPHWADDRSPP1", (ProductFamily)8324, "")]
    public class RcBtphwaddrspp1Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp1Converter()
            : base(Constants.RC_BTPHWADDRSPP, ':', 1)
        {

        }
    }
}
