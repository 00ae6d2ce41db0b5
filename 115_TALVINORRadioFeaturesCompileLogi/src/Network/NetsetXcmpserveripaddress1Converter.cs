/*
 * Registers a pack-only converter for part 1 of NETSET_XCMPSERVERIPADDRESS under a raw numeric
 * product family. The base class is given the combined field name, the IP delimiter and index 1.
 */
using BL.Core.Interface;
using BL.Compile.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_XCMPSERVERIPADDRESS1, (ProductFamily)8324, "")]
    public class NetsetXcmpserveripaddress1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetXcmpserveripaddress1Converter()
            : base(Constants.NETSET_XCMPSERVERIPADDRESS, Constants.IP_DELIMITER, 1)
        {

        }
    }
}
