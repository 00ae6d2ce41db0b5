/*
 * Pack-only part converter for GPS_LOCUPDDEST1. The base is configured with the combined field
 * GPS_LOCUPDDEST, the '.' separator and position 1, which matches the second name
 * GpsLocupddestConverter lists.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST1", ProductFamily.DARWIN, "")]
    public class GpsLocupddest1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public GpsLocupddest1Converter() : base("GPS_LOCUPDDEST", '.', 1) { }
    }
}
