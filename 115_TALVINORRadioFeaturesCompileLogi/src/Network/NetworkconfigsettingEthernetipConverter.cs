/*
 * Registers an unpack-only converter for NCSB_ETHERNET_IP, for TYTLEXSE. It lists four integer
 * part fields, 0 to 3, with the IP delimiter.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NCSB_ETHERNET_IP, ProductFamily.TYTLEXSE, "")]
    public class NetworkconfigsettingEthernetipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The part names are string literals rather than constants, so the compiler cannot catch a
        /// misspelled or renamed field.
        /// </summary>
        public NetworkconfigsettingEthernetipConverter()
            : base(Constants.IP_DELIMITER, new[] { 
                        "NCSB_ETHERNET_IP0",
                        "NCSB_ETHERNET_IP1",
                        "NCSB_ETHERNET_IP2", 
                        "NCSB_ETHERNET_IP3" })
        {

        }
    }
}
