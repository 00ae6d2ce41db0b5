/*
 * Packs GPS_GLONASSSTATE as an integer copied from the sibling GPS_GPSEN flag (true gives 1, false
 * gives 0). It is registered for a version range of one family and for all versions of another.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "GPS_GLONASSSTATE", ProductFamily.MOTOTRBO_RADIO, "06.01.00-06.02.00")]
    [BLValueConverter("GeneralSettings", "GPS_GLONASSSTATE", ProductFamily.APEX_NXN_SPECIAL, "")]
    public class GpsGlonassstateConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // The GLONASS state comes from the GPS enable flag, not from a GLONASS setting of its
            // own.
            dlField.CPValue = Convert.ToInt32(dlField.GetSiblingNotNull<IBoolField>("GPS_GPSEN").Value);
        }

    }
}
