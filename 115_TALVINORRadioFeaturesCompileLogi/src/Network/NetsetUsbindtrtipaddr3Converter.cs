/*
 * Registers a pack-only converter for part 3 of NETSET_USBINDTRTIPADDR under a raw numeric product
 * family. The base class is given that combined field name, the IP delimiter and index 3.
 */
using BL.Core.Interface;
using BL.Compile.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_USBINDTRTIPADDR3, (ProductFamily)8324, "")]
    public class NetsetUsbindtrtipaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetUsbindtrtipaddr3Converter()
            : base(Constants.NETSET_USBINDTRTIPADDR, Constants.IP_DELIMITER, 3)
        {

        }
    }
}
