/*
 * Maps the dotted Bluetooth address field NETSET_BTLKIPADDR onto four integer part fields, for the
 * same family mask as the accessory address. BluetoothIP_Converter lists the parts in order with a
 * '.' separator. Each numbered part converter names the whole field, the separator and its own
 * position in that list, so adding, removing or reordering a part means changing both sides
 * together.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// PPPT &amp; ~PHX &amp; ~PST removes the PHX and PST bits, so only the remaining PPPT families
    /// use this converter.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_BTLKIPADDR", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] //DI N/A
    public class BluetoothIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The list has four entries, indices 0 to 3, which the part converters below must match.
        /// </summary>
        public BluetoothIP_Converter()
            : base(
                '.',
                "NETSET_BTLKIPADDR0",
                "NETSET_BTLKIPADDR1",
                "NETSET_BTLKIPADDR2",
                "NETSET_BTLKIPADDR3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTLKIPADDR0", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTLKIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 is NETSET_BTLKIPADDR0, the first name passed by BluetoothIP_Converter.
        /// </summary>
        public NETSET_BTLKIPADDR0_Converter()
            : base(
                "NETSET_BTLKIPADDR",
                '.',
                0,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTLKIPADDR1", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTLKIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BTLKIPADDR1_Converter()
            : base(
                "NETSET_BTLKIPADDR",
                '.',
                1,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTLKIPADDR2", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTLKIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BTLKIPADDR2_Converter()
            : base(
                "NETSET_BTLKIPADDR",
                '.',
                2,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_BTLKIPADDR3", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_BTLKIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is NETSET_BTLKIPADDR3, the last of the four names. No "Network" argument is
        /// passed here, only null.
        /// </summary>
        public NETSET_BTLKIPADDR3_Converter()
            : base(
                "NETSET_BTLKIPADDR",
                '.',
                3,
                null)
        {
        }
    }
}
