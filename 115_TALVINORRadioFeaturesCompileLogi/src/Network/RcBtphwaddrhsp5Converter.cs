/*
 * Registers a pack-only converter for part 5 of RC_BTPHWADDRHSP. The base class is given the
 * combined field name, a ':' delimiter and index 5.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTPHWADDRHSP5", (ProductFamily)8324, "")]
    public class RcBtphwaddrhsp5Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrhsp5Converter()
            : base(Constants.RC_BTPHWADDRHSP, ':', 5)
        {

        }
    }
}
