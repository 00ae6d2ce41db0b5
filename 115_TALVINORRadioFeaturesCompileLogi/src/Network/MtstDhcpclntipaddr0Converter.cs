/*
 * Pack-only converter for part 0 of MTST_DHCPCLNTIPADDR.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_DHCPCLNTIPADDR0", (ProductFamily)48)]
    public class MtstDhcpclntipaddr0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 0 to the shared base.
        /// </summary>
        public MtstDhcpclntipaddr0Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 0)
        {
        }
    }
}
