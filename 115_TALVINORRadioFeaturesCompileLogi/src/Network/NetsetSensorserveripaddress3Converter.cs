/*
 * Registers a pack-only converter for part 3 of NETSET_SENSORSERVERIPADDRESS, for PCR and ASTRO.
 * The base class is given the combined field name, the IP delimiter and index 3.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_SENSORSERVERIPADDRESS3, ProductFamily.PCR | ProductFamily.ASTRO, "")]
    public class NetsetSensorserveripaddress3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetSensorserveripaddress3Converter()
            : base(Constants.NETSET_SENSORSERVERIPADDRESS, Constants.IP_DELIMITER, 3)
        {

        }
    }
}
