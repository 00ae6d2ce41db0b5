/*
 * Supplies the channel-level constraint rules for the DigitalCalls settings. Each public method
 * carries a HostNode attribute naming a hook kind (Editable, Default, RangeSection,
 * WeakTypeTieredOut, Valid_ItemValue, PassiveValueSetter) and a field, and ProductCPVersion
 * attributes narrow some methods to product families and version spans. Most rules read the
 * sibling call-type list field to decide whether the call ID is editable, what its default and
 * allowed ranges are, and what dependent fields such as route type, receive tone and ring style
 * return. Private helpers hold the shared range logic. The fixed defaults from CallID_Default
 * equal the one-point ranges in CallID_RangeSections_Common. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalCalls
{
    [ConstraintSettingClass("DigitalCalls", ConstraintLevel.CHANNEL)]
    public static class DigitalCalls_Internal
    {
        /// <summary>
        /// These bounds form the first range section for MULTISITECALL in later PPO versions:
        /// 0xFFFF60 through 0xFFFFDF is 0x7F + 1 = 128 values.
        /// </summary>
        private const int CALLID_MULTISITECALL_MIN = 0xFFFF60;
        private const int CALLID_MULTISITECALL_MID = 0xFFFFDF;

        /// <summary>
        /// All the work is delegated to FieldValueRelatedUtil.SetContactName2CallNameField, which
        /// receives the alias field node.
        /// </summary>
        [ReferSet("PCRContacts")]
        [HostNode("PassiveValueSetter", DU_CALLALIAS_Type.FIELD_NAME)]
        public static void ContactName_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        /// <summary>
        /// This variant and CallID_Editable_NotParadise share one rule.
        /// CallID_Editable_ParadiseFrom11 differs only by leaving MULTISITECALL editable, which
        /// matches the 128-value section those versions allow.
        /// </summary>
        [HostNode("Editable", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPO, Version = "-11.00")]
        public static bool CallID_Editable_ParadiseTo11(INode self)
        {
            return CallID_Editable_Common(self);
        }

        [HostNode("Editable", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPT | ProductFamily.PP)]
        public static bool CallID_Editable_NotParadise(INode self)
        {
            return CallID_Editable_Common(self);
        }

        /// <summary>
        /// Locks the call ID for DGTLALLSYSCALL, SITECALL and MULTISITECALL, whose common range is
        /// a single value, so there is nothing to choose. The sibling must be an IListField; if it
        /// is not, the `as` cast yields null and reading Value throws NullReferenceException.
        /// </summary>
        private static bool CallID_Editable_Common(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;

            if (callType.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key || callType.Value == DU_CALLTYPE_Lov.SITECALL.Key
                || callType.Value == DU_CALLTYPE_Lov.MULTISITECALL.Key)
            {
                return false;
            }
            return true;
        }

        [HostNode("Editable", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPO, Version = "11.00-")]
        public static bool CallID_Editable_ParadiseFrom11(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;

            if (callType.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key || callType.Value == DU_CALLTYPE_Lov.SITECALL.Key)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Each fixed value equals the one-point range that CallID_RangeSections_Common gives the
        /// same call type. For example, SITECALL gets 0xFFFFFD, and its range is {0xFFFFFD,
        /// 0xFFFFFD}, so the default is always in range.
        /// </summary>
        [HostNode("Default", DU_CALLLSTID_Type.FIELD_NAME)]
        public static int CallID_Default(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;

            if (callType.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key)
            {
                return 0xFFFFFF;
            }
            else if (callType.Value == DU_CALLTYPE_Lov.SITECALL.Key)
            {
                return 0xFFFFFD;
            }
            else if (callType.Value == DU_CALLTYPE_Lov.MULTISITECALL.Key)
            {
                return 0xFFFFFE;
            }
            else
            {
                // Any other call type falls back to the field's own original default.
                return (self as IIntegerField).DefaultOriginal;
            }
        }

        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPO, Version = "-11.00")]
        public static int[][] CallID_RangeSections_ParadiseTo11(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        /// <summary>
        /// For versions 11.00-15.00, only MULTISITECALL gets the special two-section range; every
        /// other call type goes through the common helper.
        /// </summary>
        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPO, Version = "11.00-15.00")]
        public static int[][] CallID_RangeSection_ParadiseFrom11To15(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;

            if (callType.Value.Equals(DU_CALLTYPE_Lov.MULTISITECALL.Key))
            {
                return CallID_RangeSections_Paradise_MULTISITECALL(self);
            }
            else
            {
                return CallID_RangeSections_Common(self);
            }
        }

        /// <summary>
        /// For versions 15.00 onward, GRPCALL also leaves the common single section and takes the
        /// two-section group range.
        /// </summary>
        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPO, Version = "15.00-")]
        public static int[][] CallID_RangeSection_ParadiseFrom15(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;

            if (callType.Value.Equals(DU_CALLTYPE_Lov.MULTISITECALL.Key))
            {
                return CallID_RangeSections_Paradise_MULTISITECALL(self);
            }
            else if (callType.Value.Equals(DU_CALLTYPE_Lov.GRPCALL.Key))
            {
                return CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(self);
            }
            else
            {
                return CallID_RangeSections_Common(self);
            }
        }

        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PP)]
        public static int[][] CallID_RangeSections_NotParadise(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPT, Version = "-12.00")]
        public static int[][] CallID_RangeSections_ParadiseLight_To12(INode self)
        {
            return CallID_RangeSections_Common(self);
        }

        /// <summary>
        /// Applies the same GRPCALL split as the PPO 15.00- variant. MULTISITECALL stays on the
        /// common one-point range here.
        /// </summary>
        [HostNode("RangeSection", DU_CALLLSTID_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPT, Version = "12.00-")]
        public static int[][] CallID_RangeSections_ParadiseLight_From12(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;
            if (callType.Value.Equals(DU_CALLTYPE_Lov.GRPCALL.Key))
            {
                return CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(self);
            }
            else
            {
                return CallID_RangeSections_Common(self);
            }
        }

        //Special tie for paradise MULTISITECALL, don't care callType field
        private static int[][] CallID_RangeSections_Paradise_MULTISITECALL(INode self)
        {
            // The second section keeps 0xFFFFFE, the MULTISITECALL default, valid alongside the
            // 128-value block.
            return new int[][] { 
                new int[] { CALLID_MULTISITECALL_MIN , CALLID_MULTISITECALL_MID },
                new int[] { 0xFFFFFE, 0xFFFFFE }};                    
        }

        /// <summary>
        /// Returns the common upper section {MinOriginal, 0xFFFCDF} plus a second block {0xFFFFE0,
        /// 0xFFFFEF} of 16 values. Anything from 0xFFFCE0 to 0xFFFFDF falls outside both sections;
        /// for example, 0xFFFE00 lies in that gap while 0xFFFFE5 lies in the second block.
        /// </summary>
        private static int[][] CallID_RangeSections_ParadiseAndParadiseLight_GRPCALL_FROM_R2_10(INode self)
        {
            var callId = self as IIntegerField;
            return new int[][] {
                new int[] { callId.MinOriginal, 0xFFFCDF },
                new int[] { 0xFFFFE0, 0xFFFFEF }};
        }

        private static int[][] CallID_RangeSections_Common(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;
            var callId = self as IIntegerField;
            // Always exactly one {low, high} section. The three fixed call types pin low and high
            // to the same value. Every other type runs from the field's original minimum up to
            // 0xFFFCDF.
            var intr = new int[1][];

            if (callType.Value.Equals(DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key))
            {
                intr[0] = new int[] { 0xFFFFFF, 0xFFFFFF };
            }
            else if (callType.Value.Equals(DU_CALLTYPE_Lov.SITECALL.Key))
            {
                intr[0] = new int[] { 0xFFFFFD, 0xFFFFFD };
            }
            else if (callType.Value.Equals(DU_CALLTYPE_Lov.MULTISITECALL.Key))
            {
                intr[0] = new int[] { 0xFFFFFE, 0xFFFFFE };
            }
            else
            {
                intr[0] = new int[] { callId.MinOriginal, 0xFFFCDF };
            }
            return intr;
        }

        /// <summary>
        /// Returns false only when callType equals the PC key; every other call type, including an
        /// unknown one, returns true.
        /// </summary>
        [HostNode("WeakTypeTieredOut", DU_CONNECTTYPE_Type.FIELD_NAME)]
        public static bool ConnectionType_Visible(INode self, string callType)
        {
            var found = new KeyValuePair<string, int?>[] { DU_CALLTYPE_Lov.PC }.Any(x => x.Key == callType);
            return !found;
        }

        /// <summary>
        /// Returns false for GRPCALL and PRIVCALL. The PPT variant below returns false only for
        /// GRPCALL, so PRIVCALL behaves differently between the two.
        /// </summary>
        [HostNode("WeakTypeTieredOut", DU_ROUTETYPE_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.DP | ProductFamily.PPO | ProductFamily.DPJ)]
        public static bool RouteType_Visible_NotParadiseLight(INode self, string callType)
        {
            var found = new KeyValuePair<string, int?>[] 
            { 
                DU_CALLTYPE_Lov.GRPCALL,DU_CALLTYPE_Lov.PRIVCALL
            }.Any
            (x => x.Key == callType);

            return !found;
        }

        [HostNode("WeakTypeTieredOut", DU_ROUTETYPE_Type.FIELD_NAME)]
        [ProductCPVersion(Product = ProductFamily.PPT)]
        public static bool RouteType_Visible_ParadiseLight(INode self, string callType)
        {
            return !(callType.Equals(DU_CALLTYPE_Lov.GRPCALL.Key));
        }

        /// <summary>
        /// The value argument is the candidate route type, not the stored one, so the check runs
        /// before the value is accepted.
        /// </summary>
        [HostNode("Valid_ItemValue", DU_ROUTETYPE_Type.FIELD_NAME)]
        public static bool RouterType_Valid(INode self, string value)
        {
            // Any value other than BROADCAST is accepted whatever the call type, so only the
            // PRIVCALL plus BROADCAST pair is rejected.
            if (value != DU_ROUTETYPE_Lov.BROADCAST.Key) return true;
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;            
            // The error is sent through INodeInteraction before returning false, so the rejection
            // carries the BEYOND_SCOPE_OVERRIDDEN code.
            if (callType.Value == DU_CALLTYPE_Lov.PRIVCALL.Key && value == DU_ROUTETYPE_Lov.BROADCAST.Key)
            {
                ((INodeInteraction)self).SendInvalidError(CPSErrorCodes.BEYOND_SCOPE_OVERRIDDEN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false for five call types: GRPCALL, DGTLALLSYSCALL, PRIVCALL, SITECALL and
        /// MULTISITECALL.
        /// </summary>
        [HostNode("WeakTypeTieredOut", DU_CALLPRCDTNEN_Type.FIELD_NAME)]
        public static bool CallReceiveTone_Visible(INode self, string callType)
        {
            var found = new KeyValuePair<string, int?>[]
                {
                    DU_CALLTYPE_Lov.GRPCALL,            DU_CALLTYPE_Lov.DGTLALLSYSCALL,
                    DU_CALLTYPE_Lov.PRIVCALL, DU_CALLTYPE_Lov.SITECALL,           DU_CALLTYPE_Lov.MULTISITECALL
                }.Any(x => x.Key == callType);
            return !found;
        }

        /// <summary>
        /// For PRIVCALL, DGTLALLSYSCALL, SITECALL and MULTISITECALL the default is forced to true,
        /// even though CallReceiveTone_Visible returns false for these same types. GRPCALL is not
        /// in this list, so it keeps the original default.
        /// </summary>
        [HostNode("Default", DU_CALLPRCDTNEN_Type.FIELD_NAME)]
        public static bool CallReceiveTone_Default(INode self)
        {
            var callType = self.GetSibling(DU_CALLTYPE_Type.FIELD_NAME) as IListField;
            if (callType.Value == DU_CALLTYPE_Lov.PRIVCALL.Key || callType.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key
                || callType.Value == DU_CALLTYPE_Lov.SITECALL.Key || callType.Value == DU_CALLTYPE_Lov.MULTISITECALL.Key)
            {
                return true;
            }
            else
            {
                // The self node must be an IBoolField to supply its original default.
                var boolField = self as IBoolField;
                return boolField.DefaultOriginal;
            }
        }

        // Call Tones Common Constraints
        [HostNode("WeakTypeTieredOut", DU_RINGTYPE_Type.FIELD_NAME)]
        [HostNode("WeakTypeTieredOut", DU_TXTMSGALTTNTP_Type.FIELD_NAME)]
        public static bool RingStyle_Editable(INode self, string callType)//DU ringTone dropdown list and status message dropdown list
        {
            // One rule serves both the ring type and the text-message alert tone fields. It
            // returns false for GRPCALL, PRIVCALL, DISPATCHER and PC.
            var found = new KeyValuePair<string, int?>[]
                {
                   DU_CALLTYPE_Lov.GRPCALL,          DU_CALLTYPE_Lov.PRIVCALL,
                   DU_CALLTYPE_Lov.DISPATCHER,           DU_CALLTYPE_Lov.PC
                }.Any(x => x.Key == callType);
            return !found;
        }

        [HostNode("Editable", DU_RINGTYPE_Type.FIELD_NAME)] //DU ringTone dropdown list
        [HostNode("Editable", DU_TXTMSGALTTNTP_Type.FIELD_NAME)]//DU Status message dropdown list
        [HostNode("Editable", DU_CALLPRCDTNEN_Type.FIELD_NAME)]//DU Enable Call Receive Tone
        public static bool RingStyle_Route_Editable(INode self)
        {
            // The sibling route type decides editability for all three bound fields: they are
            // editable only when the route is REGULAR or BROADCAST, and any other route type makes
            // them read-only.
            var routeType = self.GetSibling(DU_ROUTETYPE_Type.FIELD_NAME) as IListField;
            return routeType.Value == DU_ROUTETYPE_Lov.REGULAR.Key || routeType.Value == DU_ROUTETYPE_Lov.BROADCAST.Key;
        }

        [HostNode("WeakTypeTieredOut", DU_OVCMCALL_Type.FIELD_NAME)]
        public static bool OVCMCall_Visible(INode self, string callType)
        {
            // Returns false for GRPCALL and PRIVCALL; the comparison uses string Equals on the lov
            // key.
            var found = new KeyValuePair<string, int?>[]{ DU_CALLTYPE_Lov.GRPCALL 
                    ,DU_CALLTYPE_Lov.PRIVCALL}.Any(x => x.Key.Equals(callType));
            return !found;
        }
    }
}
