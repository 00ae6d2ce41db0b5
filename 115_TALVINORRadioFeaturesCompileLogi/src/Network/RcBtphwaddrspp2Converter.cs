/*
 * Registers packing of RC_BTPHWADDRSPP2 for TETRA by passing the shared pack-only base the
 * combined RC_BTPHWADDRSPP name, the ':' separator and position 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRSPP2", ProductFamily.TETRA)]
    public class RcBtphwaddrspp2Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp2Converter()
            : base("RC_BTPHWADDRSPP", ':', 2)
        {
        }
    }
}
