/*
 * Checks the sensor feature flag against RC_BTENABLE in the first Network record. Turning the
 * feature on while that field counts as disabled sends SensorSettingsGPSRequiredBTEnable and
 * fails; every other combination passes.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.SensorSettings
{
	[ConstraintSettingClass("SensorSettings", ConstraintLevel.External)]
    public static class SensorSettingsExternal
    {
        [HostNode("Valid", "SURC_SENSORFEATUREENABLE")]
        [ReferSet("Network")]
        public static bool SensorFeatureEnabled_Valid(INode self)
        {
            var sURC_SENSORFEATUREENABLE = self.GetSiblingNotNull<IBoolField>("SURC_SENSORFEATUREENABLE");

            var btEnableField = self.GetRecSetOfTopLevel("Network")[0].GetField<IBoolField>("RC_BTENABLE");
            // A sensor feature that is off never needs Bluetooth, so only the enabled case is
            // checked.
            if (sURC_SENSORFEATUREENABLE.Value && btEnableField.IsBoolFieldDisabled())
            {
                self.SendInvalidError(CPSErrorCodes.SensorSettingsGPSRequiredBTEnable);
                return false; 
            }

            return true;
        }
    }
}
