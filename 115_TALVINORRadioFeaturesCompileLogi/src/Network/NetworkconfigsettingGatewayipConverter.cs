/*
 * Registers an unpack-only converter for NCSB_STATIC_GATEWAY_IP, for TYTLEXSE. It lists four
 * integer part fields, 0 to 3, with the IP delimiter.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NCSB_STATIC_GATEWAY_IP, ProductFamily.TYTLEXSE, "")]
    public class NetworkconfigsettingGatewayipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The part names are string literals rather than constants, so the compiler cannot catch a
        /// misspelled or renamed field.
        /// </summary>
        public NetworkconfigsettingGatewayipConverter()
            : base(Constants.IP_DELIMITER, new[] { 
                        "NCSB_STATIC_GATEWAY_IP0",
                        "NCSB_STATIC_GATEWAY_IP1",
                        "NCSB_STATIC_GATEWAY_IP2", 
                        "NCSB_STATIC_GATEWAY_IP3" })
        {

        }
    }
}
