/*
 * Node-level rules for the SiSeries settings, in which each public method is bound by HostNode
 * attributes to a named field and a role. Visible, Applicable and Editable methods return a flag.
 * PassiveValueSetter methods overwrite the field's own value. Valid and Valid_ItemValue methods
 * report through SendInvalidError and return false. Every rule reads its inputs from sibling
 * fields by name, so the rules share state only through siblings such as PairedRadioType,
 * CovertMode, PreBuffering and the three PairedRadioConnectionType…Selectable flags. Several
 * setters use the same condition as an Editable or Visible rule, so a locked or hidden field is
 * also forced to a fixed value.
 */
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TELTERA.RadioFeatures.Consts;
using System.Linq;

namespace TELTERA.RadioFeatures.Constraints.SiSeries
{
    [ConstraintSettingClass("SiSeries", ConstraintLevel.Node)]
    public class SiSeries_Internal
    {
        /// <summary>
        /// Writes to the field only when EnableAudioWhileRecordingVideo is false, forcing
        /// PreBufferingAudio to OFF. When that flag is true, the current choice is kept.
        /// </summary>
        [HostNode("PassiveValueSetter", "PreBufferingAudio")]
        public static void ConSetPreBufferingAudio(INode self)
        {
            if (!((self.GetSibling("EnableAudioWhileRecordingVideo") as IBoolField).Value))
            {
                (self as IListField).Value = EnableAudioWhilePreBuffering_Lov.ID_OFF.Key;
            }
        }

        /// <summary>
        /// The four applications are visible and applicable only when the paired radio type is
        /// TETRA. Three of these fields also carry a license-based Visible rule further down.
        /// </summary>
        [HostNode("Visible", "Messaging")]
        [HostNode("Applicable", "Messaging")]
        [HostNode("Visible", "StatusApplication")]
        [HostNode("Applicable", "StatusApplication")]
        [HostNode("Visible", "PrivateCallTelephonyKeypad")]
        [HostNode("Applicable", "PrivateCallTelephonyKeypad")]
        [HostNode("Visible", "MCS")]
        [HostNode("Applicable", "MCS")]
        public static bool ConHkpMcsApplicationsVisibleAndApplicable(INode self)
        {
            var pairedRadioTypeLF = self.GetSibling("PairedRadioType") as IListField;

            return pairedRadioTypeLF.Value == PairedRadioType_Lov.ID_TETRA.Key;
        }

        /// <summary>
        /// Editable under exactly the condition for which the setter above leaves the value alone.
        /// </summary>
        [HostNode("Editable", "PreBufferingAudio")]
        public static bool ConPreBufferingAudioIsEditable(INode self)
        {
            return (self.GetSibling("EnableAudioWhileRecordingVideo") as IBoolField).Value;
        }

        /// <summary>
        /// Encoding can never be edited here. Whether it applies at all is decided by the
        /// PhotoCapture rule below.
        /// </summary>
        [HostNode("Editable", "Encoding")]
        public static bool ConEncodingEditable(INode self)
        {
            return false;
        }

        /// <summary>
        /// Size and Encoding apply only while the PhotoCapture sibling is true.
        /// </summary>
        [HostNode("Applicable", "Size")]
        [HostNode("Applicable", "Encoding")]
        public static bool ConPhotoCaptureFeatureIsEnabled(INode self)
        {
            return (self.GetSibling("PhotoCapture") as IBoolField).Value;
        }

        /// <summary>
        /// Checks one candidate button action against the feature flags. For example,
        /// ID_AUDIORECORDING with AudioRecording false sends INVALID_AUDIO_RECORDING_NODE and
        /// returns false. An action matching none of these keys passes untouched.
        /// </summary>
        [HostNode("Valid_ItemValue", "P1ShortPress")]
        [HostNode("Valid_ItemValue", "P1LongPress")]
        [HostNode("Valid_ItemValue", "P2ShortPress")]
        [HostNode("Valid_ItemValue", "P2LongPress")]
        public static bool ConSiSeriesSetProgramButtonItemValueIsValid(INode self, string value)
        {
            bool bReturnValue = true;
            IBoolField audioRecording = self.GetSibling("AudioRecording") as IBoolField;
            IBoolField covertMode = self.GetSibling("CovertMode") as IBoolField;
            IBoolField photoCapture = self.GetSibling("PhotoCapture") as IBoolField;
            IBoolField userEnabledVideoPreBuffering = self.GetSibling("UserEnabledVideoPreBuffering") as IBoolField;
            IListField preBuffering = self.GetSibling("PreBuffering") as IListField;

            // The first three checks form an else-if chain, so at most one of their errors is
            // sent. The pre-buffering check below is evaluated separately.
            if (!audioRecording.Value && value == P1Press_Lov.ID_AUDIORECORDING.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_AUDIO_RECORDING_NODE);
                bReturnValue = false;
            }
            else if (!covertMode.Value && value == P1Press_Lov.ID_CONVERTMODE_ON_OFF.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_CONVERT_MODE_ON_OFF_NODE);
                bReturnValue = false;
            }
            else
            if (!photoCapture.Value && value == P1Press_Lov.ID_PHOTOCAPTURE_MEDIAMARK.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_PHOTOCAPTURE_MEDIAMARK_NODE);
                bReturnValue = false;
            }

            // Toggling pre-buffering needs both a PreBuffering value other than ID_0 and the user
            // pre-buffering flag on. Failing either gives INVALID_VIDEOPREBUFFERING_NODE.
            if (value == P1Press_Lov.ID_PREBUFFERING_OFF_ON.Key)
            {
                if (preBuffering.Value == PreBuffering_Lov.ID_0.Key ||
                    !userEnabledVideoPreBuffering.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.INVALID_VIDEOPREBUFFERING_NODE);
                    bReturnValue = false;
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// The same rule serves all three Selectable flags. Each is valid while at least one of the
        /// three is true, so clearing the last one marks the field being validated invalid.
        /// </summary>
        [HostNode("Valid", "PairedRadioConnectionTypeStandaloneSelectable")]
        [HostNode("Valid", "PairedRadioConnectionTypeBluetoothSelectable")]
        [HostNode("Valid", "PairedRadioConnectionTypeWiredSelectable")]
        public static bool ConSelectableValid(INode self)
        {
            var standaloneSelectable = self.GetSibling("PairedRadioConnectionTypeStandaloneSelectable") as IBoolField;
            var bluetoothSelectable = self.GetSibling("PairedRadioConnectionTypeBluetoothSelectable") as IBoolField;
            var wiredSelectable = self.GetSibling("PairedRadioConnectionTypeWiredSelectable") as IBoolField;

            if (wiredSelectable.Value || standaloneSelectable.Value || bluetoothSelectable.Value)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_PREFERRED_WIRELESS_TYPE_ALL_FALSE);
                return false;
            }
        }

        /// <summary>
        /// Rejects a connection type whose Selectable flag is off. Wired needs the wired flag,
        /// BLUETOOTH the Bluetooth flag, and None the standalone flag. Any other value passes.
        /// </summary>
        [HostNode("Valid_ItemValue", "PairedRadioConnectionType")]
        public static bool ConSetPairedRadioConnectionTypeItemValueIsValid(INode self, string value)
        {
            bool bReturnValue = true;
            var wiredSelectable = self.GetSibling("PairedRadioConnectionTypeWiredSelectable") as IBoolField;
            var bluetoothSelectable = self.GetSibling("PairedRadioConnectionTypeBluetoothSelectable") as IBoolField;
            var standaloneSelectable = self.GetSibling("PairedRadioConnectionTypeStandaloneSelectable") as IBoolField;

            if (!wiredSelectable.Value && value == PairedRadioConnectionType_Lov.ID_Wired.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALIDPAIREDRADIOCONNECTION_WIRED);
                bReturnValue = false;
            }
            else if (!bluetoothSelectable.Value && value == PairedRadioConnectionType_Lov.ID_BLUETOOTH.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALIDPAIREDRADIOCONNECTION_BLUETOOTH);
                bReturnValue = false;
            }
            else if (!standaloneSelectable.Value && value == PairedRadioConnectionType_Lov.ID_None.Key)
            {
                self.SendInvalidError(CPSErrorCodes.INVALIDPAIREDRADIOCONNECTION_NONE);
                bReturnValue = false;
            }

            return bReturnValue;
        }

        /// <summary>
        /// IncidentTimeout is hidden only when a current radio exists and its model is neither
        /// HK2061A nor HK2062A. With no current radio record it stays visible.
        /// </summary>
        [HostNode("Visible", "IncidentTimeout")]
        public static bool ConIncidentTimeoutVisible(INode self)
        {
            var record = self.Document.CurRadio;
            if (record != null)
            {
                var modelNumber = record.GetField("ModelNumber") as IStrField;

                if (modelNumber.Value != "HK2061A" && modelNumber.Value != "HK2062A")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Visibility depends on whether the current app license list contains
        /// HKP_MCS_Applications.
        /// </summary>
        [HostNode("Visible", "PrivateCallTelephonyKeypad")]
        [HostNode("Visible", "MCS")]
        [HostNode("Visible", "StatusApplication")]
        public static bool ConHkpMcsApplicationsVisible(INode self)
        {
            return ModelTieringApp.CurAppLicenses.Contains("HKP_MCS_Applications");
        }

        /// <summary>
        /// Locked when PreBuffering is ID_0. The setter below forces the flag to false under the
        /// same condition.
        /// </summary>
        [HostNode("Editable", "UserEnabledVideoPreBuffering")]
        public static bool ConUserEnabledVideoPreBuffering(INode self)
        {
            var preBuffering = self.GetSibling("PreBuffering") as IListField;
            if (preBuffering.Value == PreBuffering_Lov.ID_0.Key)
            {
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "UserEnabledVideoPreBuffering")]
        public static void ConSetUserEnabledVideoPreBuffering(INode self)
        {
            var preBuffering = self.GetSibling("PreBuffering") as IListField;
            if (preBuffering.Value == PreBuffering_Lov.ID_0.Key)
            {
                (self as IBoolField).Value = false;
            }
        }

        /// <summary>
        /// The default can be edited only when PreBuffering is not ID_0 and the user pre-buffering
        /// flag is on.
        /// </summary>
        [HostNode("Editable", "UserEnabledVideoPreBufferingDefault")]
        public static bool ConUserEnabledVideoPreBufferingDefault(INode self)
        {
            var preBuffering = self.GetSibling("PreBuffering") as IListField;
            var userPreBuffering = self.GetSibling("UserEnabledVideoPreBuffering") as IBoolField;
            if (preBuffering.Value == PreBuffering_Lov.ID_0.Key || !userPreBuffering.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the other setters, this one always writes a value. It writes ON exactly when the
        /// default is editable and OFF otherwise, so whatever was chosen is replaced each time it
        /// runs.
        /// </summary>
        [HostNode("PassiveValueSetter", "UserEnabledVideoPreBufferingDefault")]
        public static void ConSetUserEnabledVideoPreBufferingDefault(INode self)
        {
            var preBuffering = self.GetSibling("PreBuffering") as IListField;
            var userPreBuffering = self.GetSibling("UserEnabledVideoPreBuffering") as IBoolField;
            if (preBuffering.Value != PreBuffering_Lov.ID_0.Key && userPreBuffering.Value)
            {
                (self as IListField).Value = UserEnabledVideoPreBufferingDefault_Lov.ID_ON.Key;
            }
            else
            {
                (self as IListField).Value = UserEnabledVideoPreBufferingDefault_Lov.ID_OFF.Key;
            }
        }

        /// <summary>
        /// Besides returning the license result as this field's visibility, this rule shows or
        /// hides the BLUETOOTH choice inside the PairedRadioConnectionType list. First throws if no
        /// choice carries the BLUETOOTH key.
        /// </summary>
        [HostNode("Visible", "PairedRadioConnectionTypeBluetoothSelectable")]
        public static bool ConSiDeviceWirelessAudioLicenseFields(INode self)
        {
            var pairedRadioConnectionType = self.GetSibling("PairedRadioConnectionType") as IListField;
            var licenseResult = ModelTieringApp.CurAppLicenses.Contains("Si_Device_Wireless_Audio");
            pairedRadioConnectionType.ValueChoiceMap.First(x => x.Value.Name == PairedRadioConnectionType_Lov.ID_BLUETOOTH.Key)
                .Value.Visibility = licenseResult;
            return licenseResult;
        }

        /// <summary>
        /// Collaborative covert is offered only for ASTRO paired radios with covert mode on.
        /// </summary>
        [HostNode("Visible", "EnableCollaborativeCovert")]
        [HostNode("Applicable", "EnableCollaborativeCovert")]
        public static bool ConEnableCollaborativeCovertVisibleAndApplicable(INode self)
        {
            var ptListF = self.GetSibling("PairedRadioType") as IListField;

            var covertModeBF = self.GetSibling("CovertMode") as IBoolField;

            return ptListF.Value == PairedRadioType_Lov.ID_ASTRO.Key && covertModeBF.Value;
        }

        [HostNode("Visible", "EnableMainSpeakerAudio")]
        [HostNode("Visible", "EnableVibratorInCovertMode")]
        [HostNode("Visible", "EnableTonesInCovertMode")]
        [HostNode("Visible", "EnableLedsInCovertMode")]
        public static bool ConEnableStandaloneCovertCustomization(INode self)
        {
            return IsEnabledStandaloneCovertCustomization(self);
        }

        /// <summary>
        /// While the customization fields are not visible, each one is reset to its default, so a
        /// hidden field keeps no custom value.
        /// </summary>
        [HostNode("PassiveValueSetter", "EnableMainSpeakerAudio")]
        [HostNode("PassiveValueSetter", "EnableVibratorInCovertMode")]
        [HostNode("PassiveValueSetter", "EnableTonesInCovertMode")]
        [HostNode("PassiveValueSetter", "EnableLedsInCovertMode")]
        public static void ConSetDefaultStandaloneCovertCustomization(INode self)
        {
            if (!IsEnabledStandaloneCovertCustomization(self))
            {
                (self as IBoolField).Value = (self as IBoolField).Default;
            }
        }

        /// <summary>
        /// True when covert mode is on and the radio is either standalone-selectable, paired TETRA,
        /// or paired ASTRO without collaborative covert. Example: ASTRO with collaborative covert
        /// on and standalone off gives false even with CovertMode true.
        /// </summary>
        private static bool IsEnabledStandaloneCovertCustomization(INode self)
        {
            var ptListF = self.GetSibling("PairedRadioType") as IListField;

            var covertModeBF = self.GetSibling("CovertMode") as IBoolField;

            var standaloneBF = self.GetSibling("PairedRadioConnectionTypeStandaloneSelectable") as IBoolField;

            var collaborativeCovert = self.GetSibling("EnableCollaborativeCovert") as IBoolField;

            return (ptListF.Value == PairedRadioType_Lov.ID_TETRA.Key || standaloneBF.Value ||
                (ptListF.Value == PairedRadioType_Lov.ID_ASTRO.Key && !collaborativeCovert.Value)) && covertModeBF.Value;
        }
    }
}
