/*
 * Makes the sensor initialization delay editable only while the sibling SURC_SENSORFEATUREENABLE
 * flag is true, so the delay is locked whenever the sensor feature is off.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.SensorSettings
{
	[ConstraintSettingClass("SensorSettings", ConstraintLevel.Internal)]
    public static class SensorSettingsInternal
    {
        [HostNode("Editable", "SURC_SENSORINITIALIZATIONDELAY")]
        public static bool SensorInitializationDelay_editable(INode self)
        {
            var sURC_SENSORFEATUREENABLE = self.GetSibling("SURC_SENSORFEATUREENABLE") as IBoolField;

            if (sURC_SENSORFEATUREENABLE.Value)
            {
                return true;
            }
            return false;
        }
    }
}
