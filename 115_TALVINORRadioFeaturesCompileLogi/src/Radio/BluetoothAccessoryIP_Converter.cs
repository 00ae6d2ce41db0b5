/*
 * Maps one dotted Bluetooth accessory address field onto four integer part fields,
 * NETSET_BTRMIPADDR0 to NETSET_BTRMIPADDR3. BluetoothAccessoryIP_Converter gives its base the '.'
 * separator and the ordered part names. Each part converter gives its base the whole field name,
 * the same separator and its own index. The two sides only agree while each part's index equals
 * the position of its name in that list.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// The mask is PPPT with the PHX and PST bits cleared by the &amp; ~ terms, so those two
    /// families get no converter from this attribute.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_BTRMIPADDR", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] //DI N/A
    public class BluetoothAccessoryIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The order of these names fixes each part's index: the first name is index 0 and the
        /// fourth is index 3.
        /// </summary>
        public BluetoothAccessoryIP_Converter()
            : base(
                '.',
                "NETSET_BTRMIPADDR0",
                "NETSET_BTRMIPADDR1",
                "NETSET_BTRMIPADDR2",
                "NETSET_BTRMIPADDR3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTRMIPADDR0", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTRMIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 matches NETSET_BTRMIPADDR0, the first name in the whole field's list, and the
        /// separator must stay '.' as there.
        /// </summary>
        public NETSET_BTRMIPADDR0_Converter()
            : base(
                "NETSET_BTRMIPADDR",
                '.',
                0,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTRMIPADDR1", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTRMIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BTRMIPADDR1_Converter()
            : base(
                "NETSET_BTRMIPADDR",
                '.',
                1,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTRMIPADDR2", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTRMIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BTRMIPADDR2_Converter()
            : base(
                "NETSET_BTRMIPADDR",
                '.',
                2,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTRMIPADDR3", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTRMIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the last position. Here the fourth argument is null, where the CPS-mode
        /// address converters pass "Network".
        /// </summary>
        public NETSET_BTRMIPADDR3_Converter()
            : base(
                "NETSET_BTRMIPADDR",
                '.',
                3,
                null)
        {
        }
    }
}
