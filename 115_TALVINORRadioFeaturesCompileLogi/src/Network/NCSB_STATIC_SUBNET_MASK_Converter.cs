/*
 * Links NCSB_STATIC_SUBNET_MASK with four part fields under the Network attribute key. The
 * whole-field converter derives from the unpack-only base and lists the parts with a '.'
 * separator. Each part converter derives from the pack-only base and names the whole field, the
 * separator and its own position.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK", ProductFamily.SMARTONEC, "")]
    public class NCSB_STATIC_SUBNET_MASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array order fixes which part is which: index 0 is NCSB_STATIC_SUBNET_MASK0, and so
        /// on through index 3 for NCSB_STATIC_SUBNET_MASK3.
        /// </summary>
        public NCSB_STATIC_SUBNET_MASK_Converter()
            : base('.', new string[] { "NCSB_STATIC_SUBNET_MASK0", "NCSB_STATIC_SUBNET_MASK1", "NCSB_STATIC_SUBNET_MASK2", "NCSB_STATIC_SUBNET_MASK3" })
        {

        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK0", ProductFamily.SMARTONEC, "")]
    public class NCSB_STATIC_SUBNET_MASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 ties this part to the first array entry of NCSB_STATIC_SUBNET_MASK_Converter.
        /// </summary>
        public NCSB_STATIC_SUBNET_MASK0_Converter()
            : base("NCSB_STATIC_SUBNET_MASK", '.', 0)
        {
        }

        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }
    }

    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK1", ProductFamily.SMARTONEC, "")]
    public class NCSB_STATIC_SUBNET_MASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Same as the part 0 converter apart from position 1; parts 2 and 3 follow with positions
        /// 2 and 3.
        /// </summary>
        public NCSB_STATIC_SUBNET_MASK1_Converter()
            : base("NCSB_STATIC_SUBNET_MASK", '.', 1)
        {
        }
    }

    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK2", ProductFamily.SMARTONEC, "")]
    public class NCSB_STATIC_SUBNET_MASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_STATIC_SUBNET_MASK2_Converter()
            : base("NCSB_STATIC_SUBNET_MASK", '.', 2)
        {
        }
    }

    [BLValueConverter("Network", "NCSB_STATIC_SUBNET_MASK3", ProductFamily.SMARTONEC, "")]
    public class NCSB_STATIC_SUBNET_MASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_STATIC_SUBNET_MASK3_Converter()
            : base("NCSB_STATIC_SUBNET_MASK", '.', 3)
        {
        }
    }
}
