/*
 * Maps the date field RAI_LTDATE onto five string part fields: year, month, day, hour and minute.
 * These are joined with '/' for the families chosen by PCM ^ CORONADO_PST.
 * RAI_LTDATE_Pho_Converter gives its base the separator and the five part names in order. Each
 * part converter names RAI_LTDATE, the same '/' and its position, from 0 for RAI_LTDY to 4 for
 * RAI_LTDMIN. The parts use string fields rather than the integer fields of the address
 * converters.
 */
using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// ^ is an exclusive or: CORONADO_PST bits set in PCM are cleared, and any not set are added.
    /// </summary>
    [BLValueConverter("Radios", "RAI_LTDATE", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]    // for T3, just need on CP 4x4x4x4 NO need to implement pack and unpack.
    public class RAI_LTDATE_Pho_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Five names give indices 0 to 4. The part converters below depend on this order.
        /// </summary>
        public RAI_LTDATE_Pho_Converter()
            : base(
                '/',
                "RAI_LTDY", "RAI_LTDM", "RAI_LTDD", "RAI_LTDH", "RAI_LTDMIN")
        {
        }
    }

    [BLValueConverter("Radios", "RAI_LTDY", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]
    public class RAI_LTDY_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 0 is RAI_LTDY, the first name in the list above.
        /// </summary>
        public RAI_LTDY_Converter()
            : base(
                "RAI_LTDATE",
                '/',
                0,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "RAI_LTDM", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]
    public class RAI_LTDM_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RAI_LTDM_Converter()
            : base(
                "RAI_LTDATE",
                '/',
                1,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "RAI_LTDD", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]
    public class RAI_LTDD_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 2 is RAI_LTDD, the third name.
        /// </summary>
        public RAI_LTDD_Converter()
            : base(
                "RAI_LTDATE",
                '/',
                2,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "RAI_LTDH", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]
    public class RAI_LTDH_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RAI_LTDH_Converter()
            : base(
                "RAI_LTDATE",
                '/',
                3,
                null)
        {
        }
    }

    [BLValueConverter("Radios", "RAI_LTDMIN", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)]
    public class RAI_LTDMIN_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 4 is RAI_LTDMIN, the fifth and last name. It must stay in step if the list grows.
        /// </summary>
        public RAI_LTDMIN_Converter()
            : base(
                "RAI_LTDATE",
                '/',
                4,
                null)
        {
        }
    }
}
