/*
 * Registers unpacking of NETSET_XCMPSERVERIPADDRESS for TETRA through the integer-typed
 * unpack-only base. It supplies the '.' separator and the parts NETSET_XCMPSERVERIPADDRESS0 to
 * NETSET_XCMPSERVERIPADDRESS3, in order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS", ProductFamily.TETRA)]
    public class XcmpserveripConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public XcmpserveripConverter()
            : base('.', new string[] { "NETSET_XCMPSERVERIPADDRESS0", "NETSET_XCMPSERVERIPADDRESS1", "NETSET_XCMPSERVERIPADDRESS2", "NETSET_XCMPSERVERIPADDRESS3" })
        {
        }
    }
}
