/*
 * Registers packing of RC_BTPHWADDRSPP4 for TETRA by passing the shared pack-only base the
 * combined RC_BTPHWADDRSPP name, the ':' separator and position 4.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRSPP4", ProductFamily.TETRA)]
    public class RcBtphwaddrspp4Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp4Converter()
            : base("RC_BTPHWADDRSPP", ':', 4)
        {
        }
    }
}
