/*
 * Links the MTST_MTSTSUBMASK field with four part fields. The whole-field converter gives its
 * unpack-only base a '.' separator and the part names in order. Each part converter gives its
 * pack-only base the whole-field name, that separator and its position from 0 to 3. All five
 * classes share the same Network attribute key and product family.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTSUBMASK", ProductFamily.MOTOTRBO_V2, "")]
    public class MTST_MTSTSUBMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Names are listed by position, so element N of this array is the part whose converter
        /// passes N as its position.
        /// </summary>
        public MTST_MTSTSUBMASK_Converter()
            : base('.', new string[] { "MTST_MTSTSUBMASK0", "MTST_MTSTSUBMASK1", "MTST_MTSTSUBMASK2", "MTST_MTSTSUBMASK3" })
        {
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    [BLValueConverter("Network", "MTST_MTSTSUBMASK0", ProductFamily.MOTOTRBO_V2, "")]
    public class MTST_MTSTSUBMASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Names the whole field registered above, MTST_MTSTSUBMASK, and the '.' separator it uses,
        /// at position 0.
        /// </summary>
        public MTST_MTSTSUBMASK0_Converter()
            : base("MTST_MTSTSUBMASK", '.', 0)
        {
        }

        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }
    }

    [BLValueConverter("Network", "MTST_MTSTSUBMASK1", ProductFamily.MOTOTRBO_V2, "")]
    public class MTST_MTSTSUBMASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_MTSTSUBMASK1_Converter()
            : base("MTST_MTSTSUBMASK", '.', 1)
        {
        }
    }

    [BLValueConverter("Network", "MTST_MTSTSUBMASK2", ProductFamily.MOTOTRBO_V2, "")]
    public class MTST_MTSTSUBMASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_MTSTSUBMASK2_Converter()
            : base("MTST_MTSTSUBMASK", '.', 2)
        {
        }
    }

    [BLValueConverter("Network", "MTST_MTSTSUBMASK3", ProductFamily.MOTOTRBO_V2, "")]
    public class MTST_MTSTSUBMASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public MTST_MTSTSUBMASK3_Converter()
            : base("MTST_MTSTSUBMASK", '.', 3)
        {
        }
    }
}
