/*
 * Maps the dotted accessory address field NETSET_ACCEIPADDR onto four integer part fields for
 * WAVE_PST families other than CORONADO_PST. The whole-field converter always lists the plain part
 * names. Each part converter chooses its target when it is constructed, by asking
 * BLLContext.DefaultContext whether CPS mode is on. In CPS mode a part names NETSET_ACCEIPADDR_CPS
 * and passes "Network". Otherwise it names NETSET_ACCEIPADDR and passes null.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// WAVE_PST &amp; ~CORONADO_PST keeps the WAVE_PST bits that are not CORONADO_PST bits.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_ACCEIPADDR", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] //DI N/A 132,
    public class NETSET_ACCEIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// These names do not change in CPS mode, unlike the whole-field name chosen by the part
        /// converters below.
        /// </summary>
        public NETSET_ACCEIPADDR_Converter()
            : base(
                '.',
                "NETSET_ACCEIPADDR0",
                "NETSET_ACCEIPADDR1",
                "NETSET_ACCEIPADDR2",
                "NETSET_ACCEIPADDR3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCEIPADDR0", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCEIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// IsCpsMode() runs once per instance as the constructor's base arguments are built. A
        /// converter made before the mode changes keeps the name and "Network"/null choice it got
        /// then.
        /// </summary>
        public NETSET_ACCEIPADDR0_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_ACCEIPADDR_CPS" : "NETSET_ACCEIPADDR",
                '.',
                0,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCEIPADDR1", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCEIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 1 matches NETSET_ACCEIPADDR1, the second listed part. Both CPS checks must agree,
        /// or a part would pair the _CPS name with a null last argument.
        /// </summary>
        public NETSET_ACCEIPADDR1_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_ACCEIPADDR_CPS" : "NETSET_ACCEIPADDR",
                '.',
                1,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCEIPADDR2", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCEIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_ACCEIPADDR2_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_ACCEIPADDR_CPS" : "NETSET_ACCEIPADDR",
                '.',
                2,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCEIPADDR3", ProductFamily.WAVE_PST & ~ProductFamily.CORONADO_PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCEIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the fourth part. The same two IsCpsMode() calls as the other parts keep all
        /// four pointing at one whole field.
        /// </summary>
        public NETSET_ACCEIPADDR3_Converter()
            : base(
                BLLContext.DefaultContext.IsCpsMode() ? "NETSET_ACCEIPADDR_CPS" : "NETSET_ACCEIPADDR",
                '.',
                3,
                BLLContext.DefaultContext.IsCpsMode() ?
                "Network" : null)
        {
        }
    }
}
