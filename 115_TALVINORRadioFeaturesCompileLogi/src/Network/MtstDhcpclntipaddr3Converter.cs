/*
 * Pack-only converter for part 3 of MTST_DHCPCLNTIPADDR.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_DHCPCLNTIPADDR3", (ProductFamily)48)]
    public class MtstDhcpclntipaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 3 to the shared base.
        /// </summary>
        public MtstDhcpclntipaddr3Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 3)
        {
        }
    }
}
