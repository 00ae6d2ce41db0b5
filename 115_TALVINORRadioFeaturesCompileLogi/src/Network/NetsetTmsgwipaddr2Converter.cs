/*
 * Registers a pack-only converter for part 2 of NETSET_TMSGWIPADDR, under a raw numeric product
 * family. The base class is given the field name, the IP delimiter and index 2.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_TMSGWIPADDR2, (ProductFamily)8374, "")]
    public class NetsetTmsgwipaddr2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetTmsgwipaddr2Converter()
            : base(Constants.NETSET_TMSGWIPADDR, Constants.IP_DELIMITER, 2)
        {

        }
    }
}
