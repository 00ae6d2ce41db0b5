/*
 * Static rule callbacks for the signaling fields of a conventional personality channel:
 * editability, item validation, a set-value precheck and the list of reference set types offered.
 * Decisions rest mostly on the sibling signaling system fields CP_RXSIGSYSIT and CP_TXSIGSYSIT, on
 * whether they hold a prepend value, and on their reference set type. CP_RXSIGSQL has two Editable
 * rules and two Valid_ItemValue rules, one of each tagged for the Mate family. Failures are
 * reported through SendInvalidError, except in the precheck, which posts a volatile RuleError
 * message.
 */
namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    using BL.Core.Interface;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;

	[ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Global)]
    public static class Signaling
    {
        [HostNode("Editable", "CP_RPTACID")]
        public static bool RepeaterAccessID_editable(INode self)
        {
            // Repeater access ID is editable only when the TX signaling system holds a real
            // reference, not a prepend value, and that reference's current set type is MDCSystems.
            var refCP_TXSIGSYSITConsts_W5 = self.GetSiblingNotNull<IRefField>("CP_TXSIGSYSIT");
            return !refCP_TXSIGSYSITConsts_W5.IsValuePrepend && refCP_TXSIGSYSITConsts_W5.CurReferSetType.EqualsOrdinal(ReferSetNames.MDCSystems);
        }

        #region Squelch Init
        [HostNode("Editable", "CP_RXSIGSQL")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Mate)]
		#endregion Product Version
		public static bool SignalingSquelch_Mat_Editable(INode self)
        {
            // On Mate the squelch field is editable only when the RX signaling system's reference
            // set name is QuikCallIISystems; any other name, or an empty one, returns false.
            string rxSIGSysName = self.GetRXSignalingSystem();
            if (rxSIGSysName != ReferSetNames.QuikCallIISystems)
            {
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Private extension used by the Mate Editable rule to get the reference set name of the
        /// sibling RX signaling field.
        /// </summary>
        private static string GetRXSignalingSystem(this INode self)
        {
            return self.GetSiblingNotNull<IRefField>("CP_RXSIGSYSIT").GetRefSetNameOfRefField();
        }

        [HostNode("Editable", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_Editable(INode self)
        {
            var refSignalingSystem = self.GetSiblingNotNull<IRefField>("CP_RXSIGSYSIT");

            // A prepend value means no signaling system is referenced, so squelch is locked.
            if (refSignalingSystem.IsValuePrepend)
            {
                return false;
            }
            return true;
        }

        [HostNode("Valid_ItemValue", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_valid(INode self, string item)
        {
            var field = self.Cast<IListField>();

            var isInAnalogChannel = field.IsInAnalogChannel();

            // Rejects only a non-default item on an analog channel whose RX signaling field holds
            // a prepend value; digital channels and the original default always pass.
            if (isInAnalogChannel
                    && self.GetSiblingNotNull<IRefField>("CP_RXSIGSYSIT").IsValuePrepend
                    && item != field.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.SignalingSquelchErr);
                return false;
            }
            return true;
        }

        [HostNode("Valid_ItemValue", "CP_RXSIGSQL")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Mate)]
		#endregion Product Version
		public static bool SignalingSquelch_mat_valid(INode self, string item)
        {
            var field = self.Cast<IListField>();

            var isInAnalogChannel = field.IsInAnalogChannel();

            // Mate variant: the rejection applies when the RX signaling reference set type is
            // MDCSystems instead of when it is a prepend value.
            if (isInAnalogChannel
                    && self.GetSiblingNotNull<IRefField>("CP_RXSIGSYSIT").CurReferSetType == ReferSetNames.MDCSystems
                    && item != field.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.SignalingSquelchMATErr);
                return false;
            }
            return true;
        }

        #endregion Squelch Init

        #region RXOnly
        [HostNode("PreCheck4SetValue", "CP_TXSIGSYSIT")]
        [HostNode("PreCheck4SetValue", "CP_UKPPERS")]
        public static bool SignalingSystem_precheck(INode self, string value)
        {
            // For an RX-only parent channel, only the field's own prepend keys may be set; any
            // other value posts TXSignalingRXOnlyErr and the set is refused.
            if (self.Parent.IsRxOnly() && !self.Cast<IRefField>().PrependKeys.Contains(value))
            {
                self.PostVolatileMessage(MessageLevel.RuleError, CPSErrorCodes.TXSignalingRXOnlyErr);
                return false;
            }

            return true;
        }
        #endregion RXOnly

        [HostNode("RefeSetTypeList", "CP_TXSIGSYSIT")]
        [HostNode("RefeSetTypeList", "CP_RXSIGSYSIT")]
        public static IList<string> ReferSetTypeList_SignalingSystem(INode self)
        {
            var field = self.Cast<IRefField>();
            var isInAnalogChannel = field.IsInAnalogChannel();
            // A new list is filled so that the removals below leave AvaiRefSetTypeLstOriginal
            // unchanged.
            var list = new List<string>();
            list.AddRange(field.AvaiRefSetTypeLstOriginal);

            // Analog channels drop SignalingSystems, while other channels drop MDCSystems and
            // QuikCallIISystems. Remove ignores a name that is absent.
            if (isInAnalogChannel)
            {
                list.Remove(ReferSetNames.SignalingSystems);
            }
            else
            {
                list.Remove(ReferSetNames.MDCSystems);
                list.Remove(ReferSetNames.QuikCallIISystems);
            }

            return list;
        }
    }
}
