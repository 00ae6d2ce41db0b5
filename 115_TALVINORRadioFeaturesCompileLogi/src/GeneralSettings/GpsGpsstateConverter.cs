/*
 * Packs GPS_GPSSTATE as 1 or 0 from the sibling GPS_GPSEN boolean. Only packing happens, for
 * either of the two flagged product families.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "GPS_GPSSTATE", ProductFamily.XPR_7000 | ProductFamily.MOTOTRBO_RADIO, "")]
    public class GpsGpsstateConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // Convert.ToInt32 on a bool yields 1 for true and 0 for false.
            dlField.CPValue = Convert.ToInt32(dlField.GetSiblingNotNull<IBoolField>("GPS_GPSEN").Value);
        }
    }
}
