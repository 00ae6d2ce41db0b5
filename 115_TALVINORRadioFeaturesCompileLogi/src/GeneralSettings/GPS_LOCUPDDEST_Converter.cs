/*
 * Splits the GPS_LOCUPDDEST value into four integer part fields and joins them back through the
 * ConcatWith base converters. The unpack-only converter on GPS_LOCUPDDEST is given '.' and the
 * four part names in order. Each pack-only converter on a part field is given the joined field's
 * name, the same '.' separator and its own position, 0 through 3. Names, separator and positions
 * must therefore agree across all five classes.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST", ProductFamily.ISSIDIRECTMODE, "")]
    public class GPS_LOCUPDDEST_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array order fixes each part's position in the joined value and must match the index
        /// that each part converter passes.
        /// </summary>
        public GPS_LOCUPDDEST_Converter()
            : base('.', new string[] {   "GPS_LOCUPDDEST0",
                                         "GPS_LOCUPDDEST1",
                                         "GPS_LOCUPDDEST2",
                                         "GPS_LOCUPDDEST3" })
        {

        }
    }

    [BLValueConverter("Radios", "GPS_LOCUPDDEST0", ProductFamily.ISSIDIRECTMODE, "")]
    public class GPS_LOCUPDDEST0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public GPS_LOCUPDDEST0_Converter()
            : base("GPS_LOCUPDDEST", '.', 0)
        {

        }
    }

    [BLValueConverter("Radios", "GPS_LOCUPDDEST1", ProductFamily.ISSIDIRECTMODE, "")]
    public class GPS_LOCUPDDEST1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public GPS_LOCUPDDEST1_Converter()
            : base("GPS_LOCUPDDEST", '.', 1)
        {

        }
    }

    [BLValueConverter("Radios", "GPS_LOCUPDDEST2", ProductFamily.ISSIDIRECTMODE, "")]
    public class GPS_LOCUPDDEST2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public GPS_LOCUPDDEST2_Converter()
            : base("GPS_LOCUPDDEST", '.', 2)
        {

        }
    }

    [BLValueConverter("Radios", "GPS_LOCUPDDEST3", ProductFamily.ISSIDIRECTMODE, "")]
    public class GPS_LOCUPDDEST3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public GPS_LOCUPDDEST3_Converter()
            : base("GPS_LOCUPDDEST", '.', 3)
        {
        }
    }
}
