/*
 * Registers a pack-only converter for part 3 of NETSET_TMSGWIPADDR, under a raw numeric product
 * family. The base class is given the field name, the IP delimiter and index 3.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_TMSGWIPADDR3, (ProductFamily)8374, "")]
    public class NetsetTmsgwipaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetTmsgwipaddr3Converter()
            : base(Constants.NETSET_TMSGWIPADDR, Constants.IP_DELIMITER, 3)
        {

        }
    }
}
