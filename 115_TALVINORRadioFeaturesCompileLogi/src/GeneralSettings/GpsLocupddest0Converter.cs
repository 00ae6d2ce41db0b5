/*
 * Pack-only part converter for GPS_LOCUPDDEST0. The base is configured with the combined field
 * GPS_LOCUPDDEST, the '.' separator and position 0, which matches the first name
 * GpsLocupddestConverter lists.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST0", ProductFamily.DARWIN, "")]
    public class GpsLocupddest0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public GpsLocupddest0Converter() : base("GPS_LOCUPDDEST", '.', 0) { }
    }
}
