using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Source feature:  D-6510  GPS GPS_GPSSTATE
    /// Converter naming style guideline: <Product>_<class|instance>[0-9]*_<encode|decode>_Converter
    /// </summary>
    [BLValueConverter("GeneralSettings", "GPS_GPSSTATE", ProductFamily.ASTRO25, "")]
    public class GPS_GPSSTATE_Converter : PackOnlyConverter
    {
        /// <summary>
        /// The state is packed only from the GPS_GPSEN sibling: true packs to 1 and false to 0.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // This throws if GPS_GPSEN is missing or is not a bool field.
            dlField.CPValue = Convert.ToInt32((dlField.GetSibling("GPS_GPSEN") as IBoolField).Value);
        }
    }

    /// <summary>
    /// Source feature: D-6621 GPS GPS_GLONASSSTATE
    /// Converter naming style guideline: <Product>_<class|instance>[0-9]*_<encode|decode>_Converter
    /// </summary>
    [BLValueConverter("GeneralSettings", "GPS_GLONASSSTATE", ProductFamily.ASTRO25, "06.01.00-06.02.00")]
    public class GPS_GLONASSSTATE_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Copies the same GPS_GPSEN flag as GPS_GPSSTATE, so both states are always packed to the
        /// same value.
        /// </summary>
        public override void Pack(IField dlField)
        {
            dlField.CPValue = Convert.ToInt32((dlField.GetSibling("GPS_GPSEN") as IBoolField).Value);
        }
    }
}
