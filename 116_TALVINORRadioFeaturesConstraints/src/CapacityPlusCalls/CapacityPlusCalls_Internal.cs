/*
 * Derives the call ID limits, default value, edit state and visibility of each CapacityPlusCalls
 * record from the record's sibling CAPPLUSUCL_CALLTYPE and CAPPLUSUCL_ROUTETYPE list fields. When
 * no special case applies, the methods fall back to the field's MinOriginal, MaxOriginal or
 * DefaultOriginal, so other call types keep their configured limits. The WeakTypeTieredOut methods
 * receive the call type key as a string instead of reading the sibling. Together, Min, Max,
 * Default and Editable pin a CAPPLUSDGTLALLSYSCALL record to ID 255 and lock it.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using SharedUtility;
using RFResourceRepository;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusCalls
{
    [ConstraintSettingClassAttribute("CapacityPlusCalls", ConstraintLevel.Internal)]
    public static class CapacityPlusCalls_Internal
    {
        [ReferSetAttribute("PCRContacts")]
        [HostNodeAttribute("PassiveValueSetter", "CAPPLUSUCL_CALLALIAS")]
        public static void ContactName_ValueSetter(INode self)
        {
            // Delegates entirely to the shared utility, which receives this call alias node.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        #region CapacityPlusCalls
        [HostNodeAttribute("Editable", "CAPPLUSUCL_CALLLSTID")]
        public static bool CallID_Editable(INode self)
        {
            // The all-system call's ID is already fixed at 255 by the Min, Max and Default rules
            // below, so editing it is switched off.
            if ((((IListField)self.GetSibling("CAPPLUSUCL_CALLTYPE")).Value) == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
            {
                return false;
            }
            return true;
        }

        [HostNodeAttribute("Min", "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Min(INode self)
        {
            IListField SiblingCallType = self.GetSibling("CAPPLUSUCL_CALLTYPE") as IListField;
            // Worked ranges: a private, dispatcher or PC call gets 1..65535, a group call gets
            // 1..254, and an all-system call gets 255..255.
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key)
            {
                return 1;
            }
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
            {
                return 255;
            }
            // Any call type not listed above keeps the field's configured minimum.
            return ((IIntegerField)self).MinOriginal;
        }

        [HostNodeAttribute("Default", "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Default(INode self)
        {
            // Returns 255, matching both Min and Max, so the default is the only value an
            // all-system call allows.
            if ((((IListField)self.GetSibling("CAPPLUSUCL_CALLTYPE")).Value) == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
            {
                return 255;
            }
            return ((IIntegerField)self).DefaultOriginal;
        }

        [HostNodeAttribute("Max", "CAPPLUSUCL_CALLLSTID")]
        public static int CallID_Max(INode self)
        {
            IListField SiblingCallType = self.GetSibling("CAPPLUSUCL_CALLTYPE") as IListField;
            // With a minimum of 1 and a maximum of 254, a group call ID never reaches 255, which
            // the all-system call uses.
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key)
            {
                return 254;
            }
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
            {
                return 255;
            }
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key)
            {
                // 65535 is the largest unsigned 16-bit value.
                return 65535;
            }
            return ((IIntegerField)self).MaxOriginal;
        }

        [HostNodeAttribute("WeakTypeTieredOut", "CAPPLUSUCL_CONNECTTYPE")]
        public static bool ConnectionType_Visible(INode self, string callType)
        {
            // Only the CAPPLUSPC type hides the connection type; every other key, including null,
            // returns true.
            if (callType == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        [HostNodeAttribute("WeakTypeTieredOut", "CAPPLUSUCL_ROUTETYPE")]
        public static bool RouterType_Visible(INode self, string callType)
        {
            // Only the Key of each list entry is compared, so the int? half of the pair plays no
            // part. Group and private calls hide the route type, and every other type shows it.
            var result = new KeyValuePair<string, int?>[] { CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL }.Any(x => x.Key == callType);
            return !result;
        }

        [HostNodeAttribute("WeakTypeTieredOut", "CAPPLUSUCL_CALLPRCDTNEN")]
        public static bool CallReceiveTone_Visible(INode self, string callType)
        {
            // Hides the call receive tone for the same types as the route type, plus the
            // all-system call.
            var result = new KeyValuePair<string, int?>[] { CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL,
                                                            CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL,
                                                            CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL}.Any(x => x.Key == callType);
            return !result;
        }
        #region CallReceiveTone
        [HostNodeAttribute("Default", "CAPPLUSUCL_CALLPRCDTNEN")]
        public static bool CallReceiveTone_Default(INode self)
        {
            IListField SiblingCallType = self.GetSibling("CAPPLUSUCL_CALLTYPE") as IListField;
            // Group calls are not in this list, so they fall back to the field's configured
            // default.
            if (SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key
                || SiblingCallType.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
            {
                return true;
            }
            return ((IBoolField)self).DefaultOriginal;
        }
        #endregion

        [HostNodeAttribute("WeakTypeTieredOut", "CAPPLUSUCL_RINGTYPE")]
        [HostNodeAttribute("WeakTypeTieredOut", "CAPPLUSUCL_TXTMSGALTTNTP")]
        public static bool RingStyle_Visible(INode self, string callType)
        {
            // One rule drives both the ring type and the text-message alert tone, which are hidden
            // for group, private, dispatcher and PC calls.
            var result = new KeyValuePair<string, int?>[] { CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL,
                                                            CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL,
                                                            CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER,
                                                            CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC}.Any(x => x.Key == callType);
            return !result;
        }

        [HostNodeAttribute("Editable", "CAPPLUSUCL_RINGTYPE")]
        [HostNodeAttribute("Editable", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [HostNodeAttribute("Editable", "CAPPLUSUCL_CALLPRCDTNEN")]
        public static bool RingStyle_Route_Editable(INode self)
        {
            // Shared by three fields: they are editable only while the route type equals the
            // REGULAR key, and any other route locks all three.
            return ((IListField)self.GetSibling("CAPPLUSUCL_ROUTETYPE")).Value == CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key;
        }
        #endregion
    }
}
