/*
 * Pack-only converter for part 1 of MTST_DHCPCLNTIPADDR.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_DHCPCLNTIPADDR1", (ProductFamily)48)]
    public class MtstDhcpclntipaddr1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 1 to the shared base.
        /// </summary>
        public MtstDhcpclntipaddr1Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 1)
        {
        }
    }
}
