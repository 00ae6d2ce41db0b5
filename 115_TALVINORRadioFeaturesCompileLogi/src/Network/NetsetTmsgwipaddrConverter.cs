/*
 * Registers an unpack-only converter for NETSET_TMSGWIPADDR over parts 0 to 3, joined by the IP
 * delimiter. It uses the same numeric product family as the four pack-only part converters, which
 * handle the other direction.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_TMSGWIPADDR, (ProductFamily)8374, "")]
    public class NetsetTmsgwipaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NetsetTmsgwipaddrConverter()
            : base(Constants.IP_DELIMITER, new[] { 
                        Constants.NETSET_TMSGWIPADDR0,
                        Constants.NETSET_TMSGWIPADDR1, 
                        Constants.NETSET_TMSGWIPADDR2, 
                        Constants.NETSET_TMSGWIPADDR3})
        {

        }
    }
}
