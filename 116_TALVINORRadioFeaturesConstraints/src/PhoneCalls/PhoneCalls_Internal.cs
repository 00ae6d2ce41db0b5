/*
 * Internal PhoneCalls constraint: a passive value setter on PHNUCLELL_CALLALIAS that refers to
 * PCRContacts and passes its node to a shared utility.
 */
using BL.Core;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PhoneCalls
{
    [ConstraintSettingClassAttribute("PhoneCalls", ConstraintLevel.Internal)]
    public static class PhoneCalls_Internal
    {
        [ReferSet("PCRContacts")]
        [HostNode("PassiveValueSetter", "PHNUCLELL_CALLALIAS")]
        public static void Name_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }
    }
}
