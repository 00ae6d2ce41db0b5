/*
 * Unpack-side counterpart of the four per-part MTST_DHCPCLNTIPADDR converters, set up on the
 * shared concat base.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_DHCPCLNTIPADDR", (ProductFamily)48)]
    public class MtstDhcpclntipaddrConverter : ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// Passes '.' and part fields 0 to 3, in index order.
        /// </summary>
        public MtstDhcpclntipaddrConverter()
            : base('.', "MTST_DHCPCLNTIPADDR0", "MTST_DHCPCLNTIPADDR1", "MTST_DHCPCLNTIPADDR2", "MTST_DHCPCLNTIPADDR3")
        {
        }
    }
}
