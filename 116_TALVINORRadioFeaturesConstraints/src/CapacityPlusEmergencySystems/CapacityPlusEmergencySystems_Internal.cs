/*
 * Controls editing of CapacityPlusEmergencySystems fields from two sibling selectors.
 * Mode_Editable locks every listed field while CAPPLUSESS_EMGCYALRMTYPE is STR_DISABLED.
 * Contact_ValueSetter applies the same test to clear the call ID reference once it is locked. The
 * four hot mic fields are also bound to Cycles_Editable, which reads CAPPLUSESS_EMALRTSEL instead.
 */
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusEmergencySystems
{
    [ConstraintSettingClass("CapacityPlusEmergencySystems", ConstraintLevel.ApplicationField)]
    public static class CapacityPlusEmergencySystems_Internal
    {
        #region other constraints for fields in CapacityPlusEmergencySystems
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMALRTSEL.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_CAPPLUSECALLIDITEM.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_POLITERETRYNUM.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICCLCNT.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICDUR.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICRXDUR.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICTXDUR.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMERINT.Id)]
        public static bool Mode_Editable(INode self)
        {            
            // The test compares against the Key of the STR_DISABLED list entry. Any other alarm
            // type, including one added later, leaves the fields editable.
            if (((IListField)self.GetSibling(CAPPLUSESS_EMGCYALRMTYPE.Id)).Value == CAPPLUSESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key)
            {
                return false;
            }
            return true;
        }

        [HostNode(CapacityPlusEmergencySystems.PASSIVE_VALUE_SETTER, CAPPLUSESS_CAPPLUSECALLIDITEM.Id)]
        public static void Contact_ValueSetter(INode self)
        {
            IRefField aField = self as IRefField;
            // Reuses the editability test on this reference field. A contact selected earlier is
            // reset whenever the alarm type is STR_DISABLED, and while the alarm type is anything
            // else the value is left alone.
            if (!Mode_Editable(self))
            {
                aField.Reset();
            }

        }

        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICCLCNT.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICDUR.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICRXDUR.Id)]
        [HostNode(CapacityPlusEmergencySystems.EDITABLE, CAPPLUSESS_EMHOTMICTXDUR.Id)]        
        public static bool Cycles_Editable(INode self)
        {
            IListField gportField = self.GetSibling(CAPPLUSESS_EMALRTSEL.Id) as IListField;

            // The EMERALRONLY and EMERCALRANDCALL selections lock these four fields. Any other
            // value of the sibling selector leaves them editable.
            if (gportField.Value == CAPPLUSESS_EMALRTSEL_Lov.EMERALRONLY.Key ||
                gportField.Value == CAPPLUSESS_EMALRTSEL_Lov.EMERCALRANDCALL.Key)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
