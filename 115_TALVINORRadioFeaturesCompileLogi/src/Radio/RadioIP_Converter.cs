/*
 * Maps the dotted radio address field NETSET_RDIPADDR onto four integer part fields for WAVE_PST
 * families without CORONADO_PST. RadioIP_Converter always lists the four plain part names with '.'
 * between them. Each part converter picks, at construction, NETSET_RDIPADDR_CPS and "Network" when
 * BLLContext.DefaultContext reports CPS mode, or NETSET_RDIPADDR and null otherwise. Each part
 * then passes its index, 0 to 3, matching its place in that list.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// The &amp; ~ clears CORONADO_PST bits from WAVE_PST, so CORONADO_PST families get no
    /// converter from this attribute.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDIPADDR", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] //DI N/A 132,
    public class RadioIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The part names stay the same in CPS mode; only the whole-field name used by the parts
        /// changes.
        /// </summary>
        public RadioIP_Converter()
            : base(
                '.',
                "NETSET_RDIPADDR0",
                "NETSET_RDIPADDR1",
                "NETSET_RDIPADDR2",
                "NETSET_RDIPADDR3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_RDIPADDR0", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Both conditional arguments call IsCpsMode() separately. They are evaluated once, when
        /// this instance is built.
        /// </summary>
        public NETSET_RDIPADDR0_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_RDIPADDR_CPS" : "NETSET_RDIPADDR",
                '.',
                0,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_RDIPADDR1", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 1 pairs with NETSET_RDIPADDR1. The _CPS name and "Network" are chosen together, so
        /// they change as a pair.
        /// </summary>
        public NETSET_RDIPADDR1_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_RDIPADDR_CPS" : "NETSET_RDIPADDR",
                '.',
                1,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_RDIPADDR2", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 2 pairs with the third listed name, NETSET_RDIPADDR2.
        /// </summary>
        public NETSET_RDIPADDR2_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_RDIPADDR_CPS" : "NETSET_RDIPADDR",
                '.',
                2,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_RDIPADDR3", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the last part. Like the others, it must use the same CPS test so all four
        /// target one whole field.
        /// </summary>
        public NETSET_RDIPADDR3_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_RDIPADDR_CPS" : "NETSET_RDIPADDR",
                '.',
                3,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }
}
