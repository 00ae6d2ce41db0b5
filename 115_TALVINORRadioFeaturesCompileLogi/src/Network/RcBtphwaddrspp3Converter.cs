/*
 * Registers packing of RC_BTPHWADDRSPP3 for TETRA by passing the shared pack-only base the
 * combined RC_BTPHWADDRSPP name, the ':' separator and position 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRSPP3", ProductFamily.TETRA)]
    public class RcBtphwaddrspp3Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp3Converter()
            : base("RC_BTPHWADDRSPP", ':', 3)
        {
        }
    }
}
