/*
 * Registers a pack-only converter for part 1 of NETSET_SENSORSERVERIPADDRESS, for PCR and ASTRO.
 * The base class is given the combined field name, the IP delimiter and index 1.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_SENSORSERVERIPADDRESS1, ProductFamily.PCR | ProductFamily.ASTRO, "")]
    public class NetsetSensorserveripaddress1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetSensorserveripaddress1Converter()
            : base(Constants.NETSET_SENSORSERVERIPADDRESS, Constants.IP_DELIMITER, 1)
        {

        }
    }
}
