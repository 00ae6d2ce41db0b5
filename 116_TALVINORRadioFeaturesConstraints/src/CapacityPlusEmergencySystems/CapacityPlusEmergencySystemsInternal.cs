/*
 * Ties the editability of the emergency system fields to two sibling list fields. Mode_Editable
 * locks the eight fields it is registered on whenever the alarm type holds the disabled key.
 * Cycles_Editable also governs the four EMHOTMIC fields, so those carry two Editable rules.
 * Contact_ValueSetter reuses Mode_Editable, so the call ID reference is cleared under the same
 * condition that locks it.
 */
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusEmergencySystems
{
    [ConstraintSettingClass("CapacityPlusEmergencySystems", ConstraintLevel.Internal)]
    public static class CapacityPlusEmergencySystemsInternal
    {
        /// <summary>
        /// Mode_Editable
        /// </summary>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMALRTSEL)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_CAPPLUSECALLIDITEM)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_POLITERETRYNUM)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICCLCNT)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICDUR)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICRXDUR)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICTXDUR)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMERINT)]
        public static bool Mode_Editable(INode self)
        {
            // Any alarm-type value other than the disabled key makes the field editable, including
            // values not named in this class.
            return self.GetSiblingNotNull<IListField>(CONSTCONSTANTS.CAPPLUSESS_EMGCYALRMTYPE).Value != CAPPLUSESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key;
        }
        /// <summary>
        /// Value setter for Emergency call ID
        /// </summary>
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CAPPLUSESS_CAPPLUSECALLIDITEM)]
        public static void Contact_ValueSetter(INode self)
        {
            // This setter is registered only on the call ID item field, which is handled as a
            // reference field.
            var nodeAsRefField = self.Cast<IRefField>();

            if (!Mode_Editable(self))
            {
                // When the alarm type is disabled the reference is reset, so a locked field does
                // not keep pointing at a call.
                nodeAsRefField.Reset();
            }
        }

        /// <summary>
        /// Cycles_Editable
        /// When "Emergency Alarm Mode" is set to "Emergency Alarm Only" or "Emergency Alarm and Call",the Emergency Hotspot Microphone Count,
        /// Emergency Hotspot Microphone Duration,Emergency Hotspot Microphone Receive Duration,Emergency Hotspot Microphone Transmit Duration are not editable
        /// </summary>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICCLCNT)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICDUR)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICRXDUR)]
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.CAPPLUSESS_EMHOTMICTXDUR)]
        public static bool Cycles_Editable(INode self)
        {            
            IListField node = self.GetSiblingNotNull<IListField>(CONSTCONSTANTS.CAPPLUSESS_EMALRTSEL);

            // Either alarm-only or alarm-and-call locks the four fields; any other selection
            // leaves this rule true, though Mode_Editable can still lock them.
            return node.Value != CAPPLUSESS_EMALRTSEL_Lov.EMERALRONLY.Key && node.Value != CAPPLUSESS_EMALRTSEL_Lov.EMERCALRANDCALL.Key;
        }
    }
}
