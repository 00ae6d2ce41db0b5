/*
 * Pack-only converter for part 2 of MTST_DHCPCLNTIPADDR.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_DHCPCLNTIPADDR2", (ProductFamily)48)]
    public class MtstDhcpclntipaddr2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 2 to the shared base.
        /// </summary>
        public MtstDhcpclntipaddr2Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 2)
        {
        }
    }
}
