/*
 * Configures the shared unpack-only concat base for NETSET_BMAIPADDRESS under the same two product
 * registrations as the matching server-ID converter.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS", ProductFamily.MtsNet4_7, "07.07.00")]
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS", ProductFamily.MtsProducts)]
    public class BatteryManagementServerIpConverter : ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// The four part fields are passed in index order 0 to 3, with '.' as the separator.
        /// </summary>
        public BatteryManagementServerIpConverter()
            : base('.', "NETSET_BMAIPADDRESS0", "NETSET_BMAIPADDRESS1", "NETSET_BMAIPADDRESS2", "NETSET_BMAIPADDRESS3")
        {
        }
    }
}
