/*
 * Registers a passive value setter for the PHNUCLELL_CALLALIAS field. It hands the node to
 * FieldValueRelatedUtil.SetContactName2CallNameField, with PCRContacts declared as a referred set;
 * QuikCallIiCallsInternal uses the same helper for its own alias field.
 */
using BL.Core.Interface;
using JetBrains.Annotations;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PhoneCalls
{
    [ConstraintSettingClass("PhoneCalls", ConstraintLevel.Internal)]
    public static class PhoneCallsInternal
    {
        #region Constraint method for field PHNUCLELL_CALLALIAS

        [HostNode(ConstraintConsts.HostNodeId.PASSIVE_VALUE_SETTER, "PHNUCLELL_CALLALIAS")]
        [ReferSet("PCRContacts")]
        [UsedImplicitly]
        public static void Name_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        #endregion
    }
}
