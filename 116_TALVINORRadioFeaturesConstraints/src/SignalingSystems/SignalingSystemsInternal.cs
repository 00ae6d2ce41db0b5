/*
 * Internal signaling-system rules that tie the editability and forced values of fields to sibling
 * fields in the same record. In each pair, an Editable rule decides whether a field is locked, and
 * the matching PassiveValueSetter calls that rule before writing a fixed value into the locked
 * field. The authentication passphrase has two Editable variants, the second tagged for release
 * R2.7.0. Its Valid rule skips all checks exactly when the R2.7.0 variant would lock the field;
 * otherwise it delegates to AuthenticatedPassphraseValidator.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems
{
    [ConstraintSettingClass("SignalingSystems", ConstraintLevel.Internal)]
    public static class SignalingSystemsInternal
    {
        [HostNode("Editable", "DSS_EMRMOTEN")]
        public static bool EmergencyRemoteMonitorDecode_Editable(INode self)
        {
            // Emergency remote monitor decode is locked whenever remote monitor decode
            // (DSS_RMOTDECEN) is enabled.
            if (self
                .GetSiblingNotNull<IBoolField>("DSS_RMOTDECEN")
                .Value)
            {
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "DSS_EMRMOTEN")]
        public static void EmergencyRemoteMonitorDecode_ValueSetter(INode self)
        {
            // Calling the Editable rule keeps both methods in step. A locked field is forced to
            // true, while an editable one keeps the value the user chose.
            if (!EmergencyRemoteMonitorDecode_Editable(self))
            {
                self.Cast<IBoolField>().Value = true;
            }
        }

        [HostNode("Editable", "RC_QCIIBASICSELCALL")]
        [HostNode("Editable", "RC_SELCALLID")]
        [HostNode("Editable", "RC_SECAHTTIMER")]
        public static bool SelCallTone_Editable(INode self)
        {
            if (self.GetSiblingNotNull<IBoolField>("RC_QCIISELCALLENCODE").Value)
            {
                return true;
            }
            return false;
        }

        [HostNode("PassiveValueSetter", "RC_QCIIBASICSELCALL")]
        [HostNode("PassiveValueSetter", "RC_SELCALLID")]
        public static void SelCallTone_ValueSetter(INode self)
        {
            // ALWAYS is written only when encoding is off and RC_SECAHTTIMER is 0. With a nonzero
            // timer, the existing value is left alone.
            if (!SelCallTone_Editable(self) && self.GetSiblingNotNull<IIntegerField>("RC_SECAHTTIMER").Value == 0)
            {
                self.Cast<IListField>().Value = RC_QCIIBASICSELCALL_Lov.ALWAYS.Key;
            }
        }

        [HostNode("Editable", "RC_EMERGENCYREVERTCHAN_Zone")]
        [HostNode("Editable", "RC_EMERGENCYREVERTCHAN")]
        [HostNode("Editable", "RC_EMERGENCYCYCLECNT")]
        [HostNode("Editable", "RC_5TONEEMERGENCYTONEDURATIONTX")]
        [HostNode("Editable", "RC_EMERGENCYCYCLETXTIME")]
        [HostNode("Editable", "RC_EMERGENCYCYCLERXTIME")]
        [HostNode("Editable", "RC_EMERGENCYENCODETEL")]
        public static bool S_5ToneEmergencyRevertChannel_Editable(INode self)
        {
            // A disabled alarm type locks every emergency field listed on this rule; any other
            // alarm type unlocks them.
            if (self.GetSiblingNotNull<IListField>("RC_5TONEEMEERGENCYALARMTYPE").Value == RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// These two timing fields are also registered with the alarm-type Editable rule above.
        /// This rule locks them while RC_EMERGENCYCYCLECNT is 0.
        /// </summary>
        [HostNode("Editable", "RC_EMERGENCYCYCLETXTIME")]
        [HostNode("Editable", "RC_EMERGENCYCYCLERXTIME")]
        public static bool S_5ToneEmergencyTXCycleTime_sec_Editable(INode self)
        {
            if (self.GetSiblingNotNull<IIntegerField>("RC_EMERGENCYCYCLECNT").Value == 0)
            {
                return false;
            }
            return true;
        }

        [HostNode("Editable", "DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT")]
        public static bool DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Editable(INode self)
        {
            // An enabled radio disable decode locks the choice of inhibit/uninhibit
            // authentication.
            if (self.GetSiblingNotNull<IBoolField>("DSS_RDDISDECEN").Value)
            {
                return false;
            }

            return true;
        }

        [HostNode("Editable", "DSS_AUTHENTICATEDREMOTEMONITOR")]
        public static bool DSS_AUTHENTICATEDREMOTEMONITOR_Editable(INode self)
        {
            // Applies the inhibit rule to remote monitor, keyed on DSS_RMOTDECEN.
            if (self.GetSiblingNotNull<IBoolField>("DSS_RMOTDECEN").Value)
            {
                return false;
            }

            return true;
        }

        [HostNode("Editable", "DSS_AUTHENTICATIONPASSPHRASE")]
        public static bool AuthenticatedPassphrase_Editable(INode self)
        {
            var boolField = self.GetSiblingNotNull<IBoolField>("DSS_RDDISDECEN");
            var listField = self.GetSiblingNotNull<IListField>("DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT");
            // This variant requires a passphrase only for user-authenticated inhibit/uninhibit
            // while radio disable decode is off. Remote monitor settings are not considered.
            if (!boolField.Value && listField.Value == DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("Editable", "DSS_AUTHENTICATIONPASSPHRASE")]
        [ReleaseVersion(Version = "R2.7.0")]
        public static bool AuthenticatedPassphrase_Editable_R270(INode self)
        {
            var boolField = self.GetSiblingNotNull<IBoolField>("DSS_RDDISDECEN");
            var listField = self.GetSiblingNotNull<IListField>("DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT");
            if ((!boolField.Value) && (listField.Value == DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key))
            {
                return true;
            }

            // When the inhibit path does not require a passphrase, the same test is repeated for
            // remote monitor. Either feature in USER mode with its decode flag off unlocks the
            // passphrase.
            var boolField1 = self.GetSiblingNotNull<IBoolField>("DSS_RMOTDECEN");
            var listField1 = self.GetSiblingNotNull<IListField>("DSS_AUTHENTICATEDREMOTEMONITOR");
            if ((!boolField1.Value) && (listField1.Value == DSS_AUTHENTICATEDREMOTEMONITOR_Lov.USER.Key))
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid", "DSS_AUTHENTICATIONPASSPHRASE")]
        public static bool AuthenticatedPassphrase_VALID(INode self)
        {
            var boolField = self.GetSiblingNotNull<IBoolField>("DSS_RDDISDECEN");
            var listField = self.GetSiblingNotNull<IListField>("DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT");
            var boolField1 = self.GetSiblingNotNull<IBoolField>("DSS_RMOTDECEN");
            var listField1 = self.GetSiblingNotNull<IListField>("DSS_AUTHENTICATEDREMOTEMONITOR");
            string value = self.Cast<IStrField>().Value;
            // True when neither feature needs a user passphrase, which is exactly when
            // AuthenticatedPassphrase_Editable_R270 returns false. The stored value is then not
            // checked at all.
            if ((boolField.Value || listField.Value != DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key) &&
                (boolField1.Value || listField1.Value != DSS_AUTHENTICATEDREMOTEMONITOR_Lov.USER.Key))
            {
                return true;
            }

            // A value that is exactly the ∅ symbol is accepted before the length rules. Those
            // rules would otherwise reject it, both for being too short and for containing ∅.
            if (AuthenticatedPassphraseValidator.AssertHiddenSymbol(value))
            {
                return true;
            }

            if (AuthenticatedPassphraseValidator.AssertValidPassphrase(value, out var cpsErrorCode))
            {
                return true;
            }

            self.SendInvalidError(cpsErrorCode);
            return false;
        }
    }
}
