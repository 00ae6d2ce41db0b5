using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Joins six Wi-Fi MAC octets with '-', not ':', and only applies from the given version string
    /// on TLKP5550 radios.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS", ProductFamily.TLKP5550, "09.02.00")]///srs 0.2, there is a preceding space added
    public class RS_WIFIMACADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS_Converter()
            : base(
                '-',
                "RS_WIFIMACADDRESS0",
                "RS_WIFIMACADDRESS1",
                "RS_WIFIMACADDRESS2",
                "RS_WIFIMACADDRESS3",
                "RS_WIFIMACADDRESS4",
                "RS_WIFIMACADDRESS5")
        {
        }
    }

    /// <summary>
    /// Takes part 0 of the dash-joined string on write; the split character must stay '-' to match
    /// the joined converter.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS0", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS0_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS0_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                0,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 1 of the Wi-Fi MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS1", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS1_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS1_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                1,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 2 of the Wi-Fi MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS2", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS2_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS2_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                2,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 3 of the Wi-Fi MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS3", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS3_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS3_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                3,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 4 of the Wi-Fi MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS4", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS4_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS4_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                4,
                null)
        {
        }
    }

    /// <summary>
    /// Takes part 5, the last part, of the Wi-Fi MAC address on write.
    /// </summary>
    [BLValueConverter("Radios", "RS_WIFIMACADDRESS5", ProductFamily.TLKP5550, "09.02.00")] // we don't want to read this field in idle mode.
    public class RS_WIFIMACADDRESS5_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_WIFIMACADDRESS5_Converter()
            : base(
                "RS_WIFIMACADDRESS",
                '-',
                5,
                null)
        {
        }
    }
}
