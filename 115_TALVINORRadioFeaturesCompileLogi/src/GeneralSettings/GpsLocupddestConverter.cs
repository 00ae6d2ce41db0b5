/*
 * Unpack-only converter for the combined GPS_LOCUPDDEST field. It names the four part fields and
 * the '.' separator that the four pack-only part converters also use.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST", ProductFamily.DARWIN, "")]
    public class GpsLocupddestConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The order of the names must match the indices 0 to 3 given in the part converters, or
        /// the parts would be placed in the wrong slots.
        /// </summary>
        public GpsLocupddestConverter() : base('.',
             "GPS_LOCUPDDEST0",
             "GPS_LOCUPDDEST1",
             "GPS_LOCUPDDEST2",
             "GPS_LOCUPDDEST3") { }
    }
}
