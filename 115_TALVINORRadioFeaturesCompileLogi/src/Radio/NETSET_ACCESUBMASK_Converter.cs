/*
 * Maps the dotted accessory subnet mask field NETSET_ACCESUBMASK onto four integer part fields,
 * for the PST family only. The whole-field converter gives its base the '.' separator and the four
 * part names in order. Each part converter gives back the whole field name, that separator and its
 * index, with null as the last argument. There is no CPS-mode switch here.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Only ProductFamily.PST is given, with no bits cleared.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_ACCESUBMASK", ProductFamily.PST)] //DI N/A 132,
    public class NETSET_ACCESUBMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Listing order sets the part indices: NETSET_ACCESUBMASK0 is index 0 and
        /// NETSET_ACCESUBMASK3 is index 3.
        /// </summary>
        public NETSET_ACCESUBMASK_Converter()
            : base(
                '.',
                "NETSET_ACCESUBMASK0",
                "NETSET_ACCESUBMASK1",
                "NETSET_ACCESUBMASK2",
                "NETSET_ACCESUBMASK3")
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCESUBMASK0", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCESUBMASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 pairs with the first listed part name.
        /// </summary>
        public NETSET_ACCESUBMASK0_Converter()
            : base(
                "NETSET_ACCESUBMASK",
                '.',
                0,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCESUBMASK1", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCESUBMASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_ACCESUBMASK1_Converter()
            : base(
                "NETSET_ACCESUBMASK",
                '.',
                1,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCESUBMASK2", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCESUBMASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 2 pairs with NETSET_ACCESUBMASK2, the third listed name.
        /// </summary>
        public NETSET_ACCESUBMASK2_Converter()
            : base(
                "NETSET_ACCESUBMASK",
                '.',
                2,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "NETSET_ACCESUBMASK3", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_ACCESUBMASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the last of the four, so a fifth part would need a new list entry as well.
        /// </summary>
        public NETSET_ACCESUBMASK3_Converter()
            : base(
                "NETSET_ACCESUBMASK",
                '.',
                3,
                null)
        {
        }
    }
}
