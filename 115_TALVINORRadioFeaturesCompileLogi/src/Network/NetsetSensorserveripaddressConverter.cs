/*
 * Registers an unpack-only converter for NETSET_SENSORSERVERIPADDRESS, for PCR and ASTRO. It lists
 * the four part fields in order 0 to 3 with the IP delimiter. The four part converters cover the
 * pack direction for the same fields.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_SENSORSERVERIPADDRESS, ProductFamily.PCR | ProductFamily.ASTRO, "")]
    public class NetsetSensorserveripaddressConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NetsetSensorserveripaddressConverter()
            : base(Constants.IP_DELIMITER, new[] { 
                        Constants.NETSET_SENSORSERVERIPADDRESS0,
                        Constants.NETSET_SENSORSERVERIPADDRESS1,
                        Constants.NETSET_SENSORSERVERIPADDRESS2, 
                        Constants.NETSET_SENSORSERVERIPADDRESS3})
        {

        }
    }
}
