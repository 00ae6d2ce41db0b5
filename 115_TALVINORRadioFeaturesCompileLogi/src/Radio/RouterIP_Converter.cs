/*
 * Maps the dotted router address field NETSET_ROUTIPADDR onto four integer part fields for the PST
 * family. RouterIP_Converter gives its base the '.' separator and the part names in order. Each
 * part converter gives back NETSET_ROUTIPADDR, the separator, its index and null. An index here is
 * only valid while it equals that part's position in the list.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Registered for ProductFamily.PST alone, unlike the WAVE_PST radio and accessory addresses.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_ROUTIPADDR", ProductFamily.PST)] //DI N/A 132,
    public class RouterIP_Converter: ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Four names, indices 0 to 3, in the order the part converters expect.
        /// </summary>
        public RouterIP_Converter()
            : base(
                '.',
                "NETSET_ROUTIPADDR0",
                "NETSET_ROUTIPADDR1",
                "NETSET_ROUTIPADDR2",
                "NETSET_ROUTIPADDR3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ROUTIPADDR0", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ROUTIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 matches NETSET_ROUTIPADDR0, the first name in the list.
        /// </summary>
        public NETSET_ROUTIPADDR0_Converter()
            : base(
                "NETSET_ROUTIPADDR",
                '.',
                0,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ROUTIPADDR1", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ROUTIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_ROUTIPADDR1_Converter()
            : base(
                "NETSET_ROUTIPADDR",
                '.',
                1,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ROUTIPADDR2", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ROUTIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 2 matches NETSET_ROUTIPADDR2, the third name.
        /// </summary>
        public NETSET_ROUTIPADDR2_Converter()
            : base(
                "NETSET_ROUTIPADDR",
                '.',
                2,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ROUTIPADDR3", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ROUTIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the final part. The null last argument is the same in all four parts.
        /// </summary>
        public NETSET_ROUTIPADDR3_Converter()
            : base(
                "NETSET_ROUTIPADDR",
                '.',
                3,
                null)
        {
        }
    }
}
