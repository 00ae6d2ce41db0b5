/*
 * Pack-only part converter for GPS_LOCUPDDEST3. The base is configured with the combined field
 * GPS_LOCUPDDEST, the '.' separator and position 3, which matches the fourth name
 * GpsLocupddestConverter lists.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPS_LOCUPDDEST3", ProductFamily.DARWIN, "")]
    public class GpsLocupddest3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public GpsLocupddest3Converter() : base("GPS_LOCUPDDEST", '.', 3) { }
    }
}
