/*
 * Registers a pack-only converter for part 1 of RC_BTPHWADDRHSP. The base class is given the
 * combined field name, a ':' delimiter and index 1.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTPHWADDRHSP1", (ProductFamily)8324, "")]
    public class RcBtphwaddrhsp1Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrhsp1Converter()
            : base(Constants.RC_BTPHWADDRHSP, ':', 1)
        {

        }
    }
}
