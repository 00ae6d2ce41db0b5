/*
 * Configures the shared unpack-only concat base for NETSET_LIPSERVERIPADDRESS under the same two
 * registrations as the LIP server-ID converter.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_LIPSERVERIPADDRESS", ProductFamily.DM7000, "16.00.00")]
    [BLValueConverter("Network", "NETSET_LIPSERVERIPADDRESS", ProductFamily.MtsProducts)]
    public class LipServerIpConverter : ConcatwithUnpackonlyconverter<BL.Core.Interface.IIntegerField>
    {
        /// <summary>
        /// The separator is '.', and the part fields are given in index order 0 to 3.
        /// </summary>
        public LipServerIpConverter()
            : base('.', "NETSET_LIPSERVERIPADDRESS0", "NETSET_LIPSERVERIPADDRESS1", "NETSET_LIPSERVERIPADDRESS2", "NETSET_LIPSERVERIPADDRESS3")
        {
        }
    }
}
