/*
 * Decides whether emergency-system fields are editable, using the alarm type and mode selection
 * fields that sit beside the field being checked.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;


using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.DMR3EmergencySystems
{
    [ConstraintSettingClass("DMR3EmergencySystems", ConstraintLevel.Internal)]
    public static class Dmr3EmergencySystemsInternal
    {
        [HostNode("Editable", "DMR3ESCB_EMERGENCY_MODE_SELECTION")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM")]
        public static bool AlarmTypeRelated_Editable(INode self )
        {
            string alarmType = self.GetSiblingNotNull<IListField>("DMR3ESCB_EMERGENCY_ALARM_TYPE").Value;
            return alarmType != DMR3ESCB_EMERGENCY_ALARM_TYPE_Lov.STR_DISABLED.Key;
        }

        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICCYCLECOUNT")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICTXDURATION")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICRXDURATION")]
        public static bool AlarmTypeAndModeRelated_Editable(INode self)
        {
            var alarmType = self.GetSiblingNotNull<IListField>("DMR3ESCB_EMERGENCY_ALARM_TYPE");
            var mode = self.GetSiblingNotNull<IListField>("DMR3ESCB_EMERGENCY_MODE_SELECTION");
            return alarmType.Value != DMR3ESCB_EMERGENCY_ALARM_TYPE_Lov.STR_DISABLED.Key 
                && mode.Value == DMR3ESCB_EMERGENCY_MODE_SELECTION_Lov.EMERCALRWITHVOICE.Key;
        }
    }
}
