/*
 * Editability rules, passive value setters and one validity check for signaling-system fields.
 * Each rule reads sibling fields of the same record through GetSibling. An Editable method returns
 * a bool computed from sibling values. Each PassiveValueSetter calls the matching Editable method
 * and forces a value only while the field is locked, so the two stay consistent. The
 * authentication passphrase is editable only when a related decode flag is off and its setting is
 * USER. When present, the passphrase must be 6 to 24 characters long.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems
{
    [ConstraintSettingClass("SignalingSystems", ConstraintLevel.Internal)]
    public class SignalingSystems_Internal
    {
        /// <summary>
        /// DSS_EMRMOTEN is locked whenever DSS_RMOTDECEN is true.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.DSS_EMRMOTEN)]
        public static bool EmergencyRemoteMonitorDecode_Editable(INode self)
        {
            IBoolField DSS_RMOTDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RMOTDECEN) as IBoolField;
            if (DSS_RMOTDECEN.Value)
            {
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", ConDef.SignalingSystems.DSS_EMRMOTEN)]
        public static void EmergencyRemoteMonitorDecode_ValueSetter(INode self)
        {
            // While locked, the field is forced to true. Turning on DSS_RMOTDECEN therefore also
            // turns DSS_EMRMOTEN on.
            if (!EmergencyRemoteMonitorDecode_Editable(self))
            {
                (self as IBoolField).Value = true;
            }
        }

        /// <summary>
        /// All three fields are editable only while RC_QCIISELCALLENCODE is true.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.RC_QCIIBASICSELCALL)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_SELCALLID)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_SECAHTTIMER)]
        public static bool SelCallTone_Editable(INode self)
        {
            IBoolField isQciiEncode = self.GetSibling(ConDef.SignalingSystems.RC_QCIISELCALLENCODE) as IBoolField;
            if (isQciiEncode.Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// if not editable
        /// and the RC_SECAHTTIMER's value is 0,
        /// we will set these field to follow CPS.
        /// </summary>
        [HostNode("PassiveValueSetter", ConDef.SignalingSystems.RC_QCIIBASICSELCALL)]
        [HostNode("PassiveValueSetter", ConDef.SignalingSystems.RC_SELCALLID)]
        public static void SelCallTone_ValueSetter(INode self)
        {

            // The forced value is written only when the field is locked and RC_SECAHTTIMER is 0.
            // For example, with encode off and the timer at 0, the field becomes ALWAYS; with a
            // timer of 5, it is left as it is.
            if (!SelCallTone_Editable(self))
            {
                var RC_SECAHTTIMER = self.GetSibling(ConDef.SignalingSystems.RC_SECAHTTIMER) as IIntegerField;
                if (RC_SECAHTTIMER.Value == 0)
                {
                    (self as IListField).Value = RC_QCIIBASICSELCALL_Lov.ALWAYS.Key;
                }
            }
        }

        /// <summary>
        /// Every field listed here is locked while the alarm type RC_5TONEEMEERGENCYALARMTYPE
        /// equals STR_DISABLED.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYREVERTCHAN_Zone)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYREVERTCHAN)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYCYCLECNT)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_5TONEEMERGENCYTONEDURATIONTX)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYCYCLETXTIME)]

        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYCYCLERXTIME)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYENCODETEL)]
        public static bool S_5ToneEmergencyRevertChannel_Editable(INode self)
        {
            IListField RC_5TONEEMEERGENCYALARMTYPE = self.GetSibling(ConDef.SignalingSystems.RC_5TONEEMEERGENCYALARMTYPE) as IListField;
            if (RC_5TONEEMEERGENCYALARMTYPE.Value == RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The TX and RX cycle times also carry the alarm-type rule above. This rule adds a lock
        /// whenever the cycle count RC_EMERGENCYCYCLECNT is 0.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYCYCLETXTIME)]
        [HostNode("Editable", ConDef.SignalingSystems.RC_EMERGENCYCYCLERXTIME)]
        public static bool S_5ToneEmergencyTXCycleTime_sec_Editable(INode self)
        {
            IIntegerField RC_EMERGENCYCYCLECNT = self.GetSibling(ConDef.SignalingSystems.RC_EMERGENCYCYCLECNT) as IIntegerField;
            if (RC_EMERGENCYCYCLECNT.Value == 0)
            {
                return false;
            }
            return true;
        }

        #region BRE Control

        /// <summary>
        /// The inhibit/uninhibit authentication setting is locked while DSS_RDDISDECEN is true.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT)]
        public static bool DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Editable(INode self)
        {
            var DSS_RDDISDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RDDISDECEN) as IBoolField;
            if (DSS_RDDISDECEN.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This follows the same pattern: the remote monitor authentication setting is editable
        /// only while DSS_RMOTDECEN is false.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.DSS_AUTHENTICATEDREMOTEMONITOR)]
        public static bool DSS_AUTHENTICATEDREMOTEMONITOR_Editable(INode self)
        {
            var DSS_RMOTDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RMOTDECEN) as IBoolField;
            return (!DSS_RMOTDECEN.Value);
        }

        /// <summary>
        /// The passphrase is editable only when DSS_RDDISDECEN is false and the inhibit/uninhibit
        /// setting equals the USER key.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.DSS_AUTHENTICATIONPASSPHRASE)]
        public static bool AuthenticatedPassphrase_Editable(INode self)
        {
            var DSS_RDDISDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RDDISDECEN) as IBoolField;
            var DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT = self.GetSibling(ConDef.SignalingSystems.DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT) as IListField;

            if (!DSS_RDDISDECEN.Value && DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT.Value == DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The variant tagged with ReleaseVersion adds a second way to unlock the passphrase. That
        /// path needs DSS_RMOTDECEN false and the remote monitor setting equal to the USER key of
        /// DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.
        /// </summary>
        [HostNode("Editable", ConDef.SignalingSystems.DSS_AUTHENTICATIONPASSPHRASE)]
        [ReleaseVersion(Version = "R2.7.0")]
        public static bool AuthenticatedPassphrase_Editable_R270(INode self)
        {
            var DSS_RDDISDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RDDISDECEN) as IBoolField;
            var DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT = self.GetSibling(ConDef.SignalingSystems.DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT) as IListField;

            if (!DSS_RDDISDECEN.Value && DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT.Value == DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key)
            {
                return true;
            }

            // This branch is reached only when the inhibit path did not already unlock the
            // passphrase.
            var DSS_RMOTDECEN = self.GetSibling(ConDef.SignalingSystems.DSS_RMOTDECEN) as IBoolField;
            var DSS_AUTHENTICATEDREMOTEMONITOR = self.GetSibling(ConDef.SignalingSystems.DSS_AUTHENTICATEDREMOTEMONITOR) as IListField;

            if (!DSS_RMOTDECEN.Value && DSS_AUTHENTICATEDREMOTEMONITOR.Value == DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov.USER.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid", ConDef.SignalingSystems.DSS_AUTHENTICATIONPASSPHRASE)]
        public static bool AuthenticatedPassphrase_VALID(INode self)
        {
            var strPassphrase = (self as IStrField).Value;
            // The bounds are inclusive, and null or empty values fail. For example, 5 characters
            // fails, 6 and 24 pass, and 25 fails.
            if (!string.IsNullOrEmpty(strPassphrase) && strPassphrase.Length >= 6 && strPassphrase.Length <= 24)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.InvalidAuthenticationPassphrase);
            return false;
        }
        #endregion
    }
}
