/*
 * Links the whole MTST_DHCPCLNTIPADDR field with four part fields under the Network attribute key.
 * The whole-field converter gives its unpack-only base the '.' separator and the part names in
 * order. Each part converter gives its pack-only base the whole-field name, the same separator and
 * its own position. The four part classes differ only in that position, which runs from 0 to 3.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_DHCPCLNTIPADDR", ProductFamily.MTM700, "")]
    public class MTST_DHCPCLNTIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array index and the part position must agree: MTST_DHCPCLNTIPADDR2 sits at index 2,
        /// just as MTST_DHCPCLNTIPADDR2_Converter passes 2.
        /// </summary>
        public MTST_DHCPCLNTIPADDR_Converter()
            : base('.', new string[] { "MTST_DHCPCLNTIPADDR0", "MTST_DHCPCLNTIPADDR1", "MTST_DHCPCLNTIPADDR2", "MTST_DHCPCLNTIPADDR3" })
        {

        }
    }

    [BLValueConverter("Network", "MTST_DHCPCLNTIPADDR0", ProductFamily.MTM700, "")]
    public class MTST_DHCPCLNTIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 matches the first name in the whole-field converter's array.
        /// </summary>
        public MTST_DHCPCLNTIPADDR0_Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 0)
        {
        }
    }

    [BLValueConverter("Network", "MTST_DHCPCLNTIPADDR1", ProductFamily.MTM700, "")]
    public class MTST_DHCPCLNTIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_DHCPCLNTIPADDR1_Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 1)
        {
        }
    }

    [BLValueConverter("Network", "MTST_DHCPCLNTIPADDR2", ProductFamily.MTM700, "")]
    public class MTST_DHCPCLNTIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_DHCPCLNTIPADDR2_Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 2)
        {
        }
    }

    [BLValueConverter("Network", "MTST_DHCPCLNTIPADDR3", ProductFamily.MTM700, "")]
    public class MTST_DHCPCLNTIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_DHCPCLNTIPADDR3_Converter()
            : base("MTST_DHCPCLNTIPADDR", '.', 3)
        {
        }
    }
}
