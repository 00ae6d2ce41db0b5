/*
 * Controls whether the digital emergency settings can be edited, and resets the revert channel
 * reference when they cannot. Mode_Editable enables the whole group unless the sibling alarm type
 * equals the disabled key. The value setter reuses that test to clear the revert channel
 * reference. Cycles_Editable and PoliteRetries_Editable are exact opposites keyed on the alert
 * selection. Several nodes are listed under both Mode_Editable and one of them.
 */
using BL.Core.Interface;
using JetBrains.Annotations;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalEmergencySystems
{
    [ConstraintSettingClass(nameof(Constraints.DigitalEmergencySystems), ConstraintLevel.L1)]
    public static class DigitalEmergencySystemsInternal
    {
        [HostNode(ConditionGroupConst.Editable, "DESS_EMALRTSEL")]
        [HostNode(ConditionGroupConst.Editable, "DESS_IMPOLITERETRYNUM")]
        [HostNode(ConditionGroupConst.Editable, "DESS_POLITERETRYNUM")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICCLCNT")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICDUR")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICRXDUR")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICTXDUR")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMERINT")]
        [HostNode(ConditionGroupConst.Editable, "DESS_DIGITEMRVRTPERSIT_Zone")]
        [HostNode(ConditionGroupConst.Editable, "DESS_DIGITEMRVRTPERSIT")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMERGENCYGROUPIT")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMERGENCYPREAMBLE")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMERGENCYACKREQUIRED")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool Mode_Editable(INode self)
        {
            var alarmType = self.GetSiblingNotNull<IListField>("DESS_EMGCYALRMTYPE").Value;
            // The comparison is ordinal. Any alarm type other than the disabled key, including an
            // empty value, makes the nodes editable.
            return ConstraintsUtility.NotEqualsOrdinal(alarmType, Consts.DESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key);
        }

        [HostNode(ConditionGroupConst.PassiveValueSetter, "DESS_DIGITEMRVRTPERSIT_Zone")]
        [HostNode(ConditionGroupConst.PassiveValueSetter, "DESS_DIGITEMRVRTPERSIT")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static void DESS_DIGITEMRVRTPERSIT_Zone_ValueSetter(INode self)
        {
            // When the mode is not editable the reference is reset. Disabling the alarm type
            // therefore also clears any chosen revert channel, on both the zone and the channel
            // nodes.
            if (!Mode_Editable(self))
            {
                self.Cast<IRefField>().Reset();
            }
        }

        [HostNode(ConditionGroupConst.Editable, "DESS_POLITERETRYNUM")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMERGENCYACKREQUIRED")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool PoliteRetries_Editable(INode self)
        {
            // Defined as the negation of Cycles_Editable. Polite retries and acknowledgement are
            // editable exactly when the alert selection is not EMERCALRWITHVOICE, and the hot mic
            // fields exactly when it is.
            return !Cycles_Editable(self);
        }

        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICCLCNT")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICDUR")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICRXDUR")]
        [HostNode(ConditionGroupConst.Editable, "DESS_EMHOTMICTXDUR")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool Cycles_Editable(INode self)
        {
            var callChoice = self.GetSiblingNotNull<IListField>("DESS_EMALRTSEL").Value;
            // The match is ordinal and exact. Any other selection, or an empty one, makes the hot
            // mic fields read-only.
            return ConstraintsUtility.EqualsOrdinal(callChoice, Consts.DESS_EMALRTSEL_Lov.EMERCALRWITHVOICE.Key);
        }
    }
}
