/*
 * Pack-only part converter for GPS_LOCUPDDEST2. The base is configured with the combined field
 * GPS_LOCUPDDEST, the '.' separator and position 2, which matches the third name
 * GpsLocupddestConverter lists.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST2", ProductFamily.DARWIN, "")]
    public class GpsLocupddest2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public GpsLocupddest2Converter() : base("GPS_LOCUPDDEST", '.', 2) { }
    }
}
