using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Joins six MAC octets with ':', for example AA:BB:CC:DD:EE:FF.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR", ProductFamily.PPPT)]
    public class RS_MACADDR_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RS_MACADDR_Converter()
            : base(
                ':',
                "RS_MACADDR0",
                "RS_MACADDR1",
                "RS_MACADDR2",
                "RS_MACADDR3",
                "RS_MACADDR4",
                "RS_MACADDR5")
        {
        }
    }

    /// <summary>
    /// Takes part 0 of the colon-joined RS_MACADDR string on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR0", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR0_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR0_Converter()
            : base(
                "RS_MACADDR",
                ':',
                0,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 1 of the MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR1", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR1_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR1_Converter()
            : base(
                "RS_MACADDR",
                ':',
                1,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 2 of the MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR2", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR2_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR2_Converter()
            : base(
                "RS_MACADDR",
                ':',
                2,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 3 of the MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR3", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR3_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR3_Converter()
            : base(
                "RS_MACADDR",
                ':',
                3,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 4 of the MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR4", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR4_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR4_Converter()
            : base(
                "RS_MACADDR",
                ':',
                4,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 5, the last part, of the MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_MACADDR5", ProductFamily.PPPT)] // we don't want to read this field in idle mode.
    public class RS_MACADDR5_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_MACADDR5_Converter()
            : base(
                "RS_MACADDR",
                ':',
                5,
                null)
        {
        }
    }
}
