/*
 * Hands the shared unpack-only concat base a '.' separator and the four NETSET_USBINDTRTIPADDR
 * part fields for NETSET_USBINDTRTIPADDR.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR", ProductFamily.MtsProducts | ProductFamily.MtsNet4_7)]
    public class DestinationipNetsetUsbindtrtipaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The part names are passed in index order 0 to 3.
        /// </summary>
        public DestinationipNetsetUsbindtrtipaddrConverter()
            : base('.', "NETSET_USBINDTRTIPADDR0", "NETSET_USBINDTRTIPADDR1", "NETSET_USBINDTRTIPADDR2", "NETSET_USBINDTRTIPADDR3")
        {
        }
    }
}
