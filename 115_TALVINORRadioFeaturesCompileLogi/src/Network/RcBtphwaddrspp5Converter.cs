/*
 * Registers packing of RC_BTPHWADDRSPP5 for TETRA by passing the shared pack-only base the
 * combined RC_BTPHWADDRSPP name, the ':' separator and position 5.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRSPP5", ProductFamily.TETRA)]
    public class RcBtphwaddrspp5Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBtphwaddrspp5Converter()
            : base("RC_BTPHWADDRSPP", ':', 5)
        {
        }
    }
}
