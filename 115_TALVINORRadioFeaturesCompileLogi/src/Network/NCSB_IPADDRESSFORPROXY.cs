/*
 * Links NCSB_IPADDRESSFORPROXY with its four part fields. The whole-field converter derives from
 * the unpack-only base and each part converter from the pack-only base. Unlike the other Network
 * converters shown, every attribute here carries the fourth argument "06.00.00", the same on all
 * five classes, alongside the Network key and product family.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY", ProductFamily.SMARTONEC, "06.00.00" )]
    public class NCSB_IPADDRESSFORPROXY_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The '.' separator and the order of the four names pair up with positions 0 to 3 in the
        /// part converters below.
        /// </summary>
        public NCSB_IPADDRESSFORPROXY_Converter()
            : base('.', new string[] { "NCSB_IPADDRESSFORPROXY0", "NCSB_IPADDRESSFORPROXY1", "NCSB_IPADDRESSFORPROXY2", "NCSB_IPADDRESSFORPROXY3" })
        {
        }
    }

    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY0", ProductFamily.SMARTONEC, "06.00.00")]
    public class NCSB_IPADDRESSFORPROXY0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The whole-field name, separator and position 0 here match the first entry of the array
        /// above.
        /// </summary>
        public NCSB_IPADDRESSFORPROXY0_Converter()
            : base("NCSB_IPADDRESSFORPROXY", '.', 0)
        {
        }
    }

    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY1", ProductFamily.SMARTONEC, "06.00.00")]
    public class NCSB_IPADDRESSFORPROXY1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_IPADDRESSFORPROXY1_Converter()
            : base("NCSB_IPADDRESSFORPROXY", '.', 1)
        {
        }
    }

    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY2", ProductFamily.SMARTONEC, "06.00.00")]
    public class NCSB_IPADDRESSFORPROXY2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_IPADDRESSFORPROXY2_Converter()
            : base("NCSB_IPADDRESSFORPROXY", '.', 2)
        {
        }
    }

    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY3", ProductFamily.SMARTONEC, "06.00.00")]
    public class NCSB_IPADDRESSFORPROXY3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_IPADDRESSFORPROXY3_Converter()
            : base("NCSB_IPADDRESSFORPROXY", '.', 3)
        {
        }
    }

}
