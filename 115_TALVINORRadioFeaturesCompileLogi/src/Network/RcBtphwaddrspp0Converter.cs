/*
 * Registers a pack-only converter for part 0 of RC_BTPHWADDRSPP. The base class is given the
 * combined field name, a ':' delimiter and index 0.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTPHWADDRSPP0", (ProductFamily)8324, "")]
    public class RcBtphwaddrspp0Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp0Converter()
            : base(Constants.RC_BTPHWADDRSPP, ':', 0)
        {

        }
    }
}
