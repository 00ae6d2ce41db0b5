/*
 * Sets emergency rules for a conventional personality. Two fields are editable only while their
 * indicator flags are null or enabled, and CP_EMACKEN is reset once CP_EMALRMINDEN is disabled.
 * The CP_EMSYSIT reference list is narrowed to a single type chosen by the channel.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class Emergency
    {
        [HostNode("Editable", "CP_EMERGENCY_CALL_DECODE_TONE_ENABLE")]
        public static bool CP_EMERGENCY_CALL_DECODE_TONE_ENABLE_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_EMCALINDEN");
        }

        [HostNode("Editable", "CP_EMACKEN")]
        public static bool EmergencyAlarmAck_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_EMALRMINDEN");
        }

        [HostNode("PassiveValueSetter", "CP_EMACKEN")]
        public static void EmergencyAlarmAck_ValueSetter(INode self)
        {
            var emergencyAlarmAck = self.Cast<IBoolField>();

            // Mirrors EmergencyAlarmAck_Editable: once the field is locked by CP_EMALRMINDEN being
            // disabled, Reset is called on it; otherwise its value is kept.
            if (self.IsBoolFieldDisabled("CP_EMALRMINDEN"))
            {
                emergencyAlarmAck.Reset();
            }
        }

        [HostNode("RefeSetTypeList", "CP_EMSYSIT")]
        public static System.Collections.Generic.IList<string> ReferSetTypeList_EmergencySystem(
            INode self)
        {
            var refeField = self.Cast<IRefField>();
            var refeTypeList = new System.Collections.Generic.List<string>();
            refeTypeList.AddRange(refeField.AvaiRefSetTypeLstOriginal);
            // DMR3EmergencySystems is removed first, so it is offered only when the Capmax branch
            // adds it back.
            refeTypeList.Remove("DMR3EmergencySystems");

            // Branch order matters: the CapPlus test runs before the digital test, so a channel
            // matching both gets CapacityPlusEmergencySystems. If no branch matches, the original
            // list without DMR3EmergencySystems is returned.
            if (refeField.IsInChannel(ChannelTypes.CapPlus))
            {
                refeTypeList.Clear();
                refeTypeList.Add("CapacityPlusEmergencySystems");
            }
            else if (refeField.IsInDigitalChannel())
            {
                refeTypeList.Clear();
                refeTypeList.Add("DigitalEmergencySystems");
            }
            else if (refeField.IsInCapmaxChannel())
            {
                refeTypeList.Clear();
                refeTypeList.Add("DMR3EmergencySystems");
            }

            return refeTypeList;
        }
    }
}
