/*
 * Decides which voice announcement fields the user may edit, and keeps the text-to-speech language
 * pack consistent with the chosen announcement type. Each rule reads the sibling
 * VAC_ANNOUNCEMENTTYPE list field of the node it runs for. The announcement prompt fields also
 * depend on whether any VoiceAnnouncementListItems records exist. The TTS fields are editable only
 * for the TTS type. A passive setter and a validator act as a pair on VAC_TTSLANGPACK: when the
 * type is not TTS, the setter forces the pack to its NONE key and the validator rejects any other
 * pack.
 */
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement
{
    /// <summary>
    /// The static methods here are tied to fields only through their HostNode attributes. Moving a
    /// field from one rule to another therefore means editing the attribute lists, not the method
    /// bodies.
    /// </summary>
    [ConstraintSettingClass("VoiceAnnouncement", ConstraintLevel.Internal)]
    public static class VoiceAnnouncement_Internal
    {
        /// <summary>
        /// One editability rule serves every announcement prompt field listed below. A field is
        /// editable only when the announcement type is neither NONE nor TTS and at least one voice
        /// announcement list item exists. The body never checks which field self is, so the rule
        /// applies identically to every attached field, whatever the method name suggests.
        /// </summary>
        [HostNodeAttribute("Editable", "VA_INTELLIGENTAUDIOON")]
        [HostNodeAttribute("Editable", "VA_INTELLIGENTAUDIOOFF")]
        [HostNodeAttribute("Editable", "VA_ALLALERTTONESON")]
        [HostNodeAttribute("Editable", "VA_ALLALERTTONESOFF")]
        [HostNodeAttribute("Editable", "VA_BACKLIGHTAUTOON")]
        [HostNodeAttribute("Editable", "VA_BACKLIGHTAUTOOFF")]
        [HostNodeAttribute("Editable", "VA_BATTERYINDICATORLOW")]
        [HostNodeAttribute("Editable", "VA_BATTERYINDICATORMEDIUM")]
        [HostNodeAttribute("Editable", "VA_BATTERYINDICATORHIGH")]
        [HostNodeAttribute("Editable", "VA_BRIGHTNESS")]
        [HostNodeAttribute("Editable", "VA_BRIGHTNESSLEVEL1")]
        [HostNodeAttribute("Editable", "VA_BRIGHTNESSLEVEL2")]
        [HostNodeAttribute("Editable", "VA_BRIGHTNESSLEVEL3")]
        [HostNodeAttribute("Editable", "VA_BRIGHTNESSLEVEL4")]
        [HostNodeAttribute("Editable", "VA_BLUETOOTHCONNECT")]
        [HostNodeAttribute("Editable", "VA_BLUETOOTHDISCONNECT")]
        [HostNodeAttribute("Editable", "VA_ROUTEAUDIOTOBLUETOOTH")]
        [HostNodeAttribute("Editable", "VA_ROUTEAUDIOTOSPEAKER")]
        [HostNodeAttribute("Editable", "VA_CALLFORWARDINGSET")]
        [HostNodeAttribute("Editable", "VA_CALLFORWARDINGCLEAR")]
        [HostNodeAttribute("Editable", "VA_CALLALERT")]
        [HostNodeAttribute("Editable", "VA_CALLLOG")]
        [HostNodeAttribute("Editable", "VA_CONTACTS")]
        [HostNodeAttribute("Editable", "VA_DAYMODE")]
        [HostNodeAttribute("Editable", "VA_NIGHTMODE")]
        [HostNodeAttribute("Editable", "VA_EMERGENCYOFF")]
        [HostNodeAttribute("Editable", "VA_EMERGENCYON")]
        [HostNodeAttribute("Editable", "VA_EXTERNALPUBLICADDRESSON")]
        [HostNodeAttribute("Editable", "VA_EXTERNALPUBLICADDRESSOFF")]
        [HostNodeAttribute("Editable", "VA_HIGHPOWER")]
        [HostNodeAttribute("Editable", "VA_LOWPOWER")]
        [HostNodeAttribute("Editable", "VA_HORNLIGHTSON")]
        [HostNodeAttribute("Editable", "VA_HORNLIGHTSOFF")]
        [HostNodeAttribute("Editable", "VA_INTERNALPUBLICADDRESSON")]
        [HostNodeAttribute("Editable", "VA_INTERNALPUBLICADDRESSOFF")]
        [HostNodeAttribute("Editable", "VA_KEYPADLOCKON")]
        [HostNodeAttribute("Editable", "VA_KEYPADLOCKOFF")]
        [HostNodeAttribute("Editable", "VA_MANUALDIALFORPRIVATECALL")]
        [HostNodeAttribute("Editable", "VA_MANUALSITEROAM")]
        [HostNodeAttribute("Editable", "VA_MICROPHONEAGCON")]
        [HostNodeAttribute("Editable", "VA_MICROPHONEAGCOFF")]
        [HostNodeAttribute("Editable", "VA_MONITOR")]
        [HostNodeAttribute("Editable", "VA_NUISANCEDELETE")]
        [HostNodeAttribute("Editable", "VA_PERMANENTMONITORON")]
        [HostNodeAttribute("Editable", "VA_PERMANENTMONITOROFF")]
        [HostNodeAttribute("Editable", "VA_PRIVACYON")]
        [HostNodeAttribute("Editable", "VA_PRIVACYOFF")]
        [HostNodeAttribute("Editable", "VA_RADIOCHECK")]
        [HostNodeAttribute("Editable", "VA_RADIODISABLE")]
        [HostNodeAttribute("Editable", "VA_RADIOENABLE")]
        [HostNodeAttribute("Editable", "VA_REMOTEMONITOR")]
        [HostNodeAttribute("Editable", "VA_REPEATERMODE")]
        [HostNodeAttribute("Editable", "VA_TALKAROUNDMODE")]
        [HostNodeAttribute("Editable", "VA_SCANON")]
        [HostNodeAttribute("Editable", "VA_SCANOFF")]
        [HostNodeAttribute("Editable", "VA_SITELOCKON")]
        [HostNodeAttribute("Editable", "VA_SITELOCKOFF")]
        [HostNodeAttribute("Editable", "VA_TEXTMESSAGE")]
        [HostNodeAttribute("Editable", "VA_TIGHTSQUELCH")]
        [HostNodeAttribute("Editable", "VA_NORMALSQUELCH")]
        [HostNodeAttribute("Editable", "VA_STATUSLIST")]
        [HostNodeAttribute("Editable", "VA_TXINTERRUPTREMOTEDEKEY")]
        [HostNodeAttribute("Editable", "VA_VOXON")]
        [HostNodeAttribute("Editable", "VA_VOXOFF")]
        [HostNodeAttribute("Editable", "VA_VOICEANNOUNCEMENTON")]
        [HostNodeAttribute("Editable", "VA_VOICEANNOUNCEMENTOFF")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHHOMEREVERT")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHPRIVATECALL")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHGROUPCALL")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHCALLALERTSENDING")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHTEXTMESSAGESENDING")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHSTATUSSENDING")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHMESSAGESENDING")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHTELEGRAMSENDING")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHPHONECALL")]
        [HostNodeAttribute("Editable", "VA_TELEMETRYBUTTON1")]
        [HostNodeAttribute("Editable", "VA_TELEMETRYBUTTON2")]
        [HostNodeAttribute("Editable", "VA_TELEMETRYBUTTON3")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE1")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE2")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE3")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE4")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE5")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE6")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE7")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE8")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE9")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE10")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE11")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE12")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE13")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE14")]
        [HostNodeAttribute("Editable", "VA_OPTIONBOARDFEATURE15")]
        [HostNodeAttribute("Editable", "VA_RADIOALIASDISPLAY")]
        [HostNodeAttribute("Editable", "VA_GPSON")]
        [HostNodeAttribute("Editable", "VA_GPSOFF")]
        [HostNodeAttribute("Editable", "VA_JOBTICKETS")]
        [HostNodeAttribute("Editable", "VA_ACTIONLIST")]
        [HostNodeAttribute("Editable", "VA_PHONEENTRYLIST")]
        [HostNodeAttribute("Editable", "VA_PHONEMANUALDIAL")]
        [HostNodeAttribute("Editable", "VA_PHONEEXIT")]
        [HostNodeAttribute("Editable", "VA_BLUETOOTHDISCOVERABLEON")]
        [HostNodeAttribute("Editable", "VA_BLUETOOTHDISCOVERABLEOFF")]
        [HostNodeAttribute("Editable", "VA_RINGTONESTYLE")]
        [HostNodeAttribute("Editable", "VA_NOTIFICATIONS")]
        [HostNodeAttribute("Editable", "VA_MANDOWNON")]
        [HostNodeAttribute("Editable", "VA_MANDOWNOFF")]
        [HostNodeAttribute("Editable", "VA_DYNAMICDISTORTIONCONTROLON")]
        [HostNodeAttribute("Editable", "VA_DYNAMICDISTORTIONCONTROLOFF")]
        [HostNodeAttribute("Editable", "VA_HOWLINGSUPPRESSORON")]
        [HostNodeAttribute("Editable", "VA_HOWLINGSUPPRESSOROFF")]
        [HostNodeAttribute("Editable", "VA_ANALOGVOICESCRAMBLINGON")]
        [HostNodeAttribute("Editable", "VA_ANALOGVOICESCRAMBLINGOFF")]
        [HostNodeAttribute("Editable", "VA_ANALOGVOICESCRAMBLING3PT29KHZ")]
        [HostNodeAttribute("Editable", "VA_ANALOGVOICESCRAMBLING3PT39KHZ")]
        [HostNodeAttribute("Editable", "VA_FLEXIBLERXLISTON")]
        [HostNodeAttribute("Editable", "VA_FLEXIBLERXLISTOFF")]
        [HostNodeAttribute("Editable", "VA_BATTERYLILONSELECTED")]
        [HostNodeAttribute("Editable", "VA_BATTERYNIMHSELECTED")]
        [HostNodeAttribute("Editable", "VA_BATTERYINVALIDSELECTED")]
        [HostNodeAttribute("Editable", "VA_CHARGERINVALIDSELECTED")]
        [HostNodeAttribute("Editable", "VA_BATTERYCHARGERINVALIDSELECTED")]
        [HostNodeAttribute("Editable", "VA_CHARGINGERRORSELECTED")]
        [HostNodeAttribute("Editable", "VA_EXTERNALAUDIOON")]
        [HostNodeAttribute("Editable", "VA_EXTERNALAUDIOOFF")]
        [HostNodeAttribute("Editable", "VA_TRILLENHANCEON")]
        [HostNodeAttribute("Editable", "VA_TRILLENHANCEOFF")]
        [HostNodeAttribute("Editable", "VA_HOMECHANNELREMINDERSILENCED")]
        [HostNodeAttribute("Editable", "VA_NEWHOMECHANNEL")]
        [HostNodeAttribute("Editable", "VA_NONHOMECHANNEL")]
        [HostNodeAttribute("Editable", "VA_REKEY")]
        [HostNodeAttribute("Editable", "VA_WIFION")]
        [HostNodeAttribute("Editable", "VA_WIFIOFF")]
        [HostNodeAttribute("Editable", "VA_WIFIENABLED")]
        [HostNodeAttribute("Editable", "VA_WIFIDISABLED")]
        [HostNodeAttribute("Editable", "VA_WIFICONNECTED")]
        [HostNodeAttribute("Editable", "VA_VIBRATESTYLE")]
        [HostNodeAttribute("Editable", "VA_WRONGBATTERY")]
        [HostNodeAttribute("Editable", "VA_TRANSMITINHIBITON")]
        [HostNodeAttribute("Editable", "VA_TRANSMITINHIBITOFF")]
        [HostNodeAttribute("Editable", "VA_RINGTONESTYLESILENT")]
        [HostNodeAttribute("Editable", "VA_CANCEL")]
        [HostNodeAttribute("Editable", "VA_INDOORLOCATIONON")]
        [HostNodeAttribute("Editable", "VA_INDOORLOCATIONOFF")]
        [HostNodeAttribute("Editable", "VA_INTELLIGENTAUDIOOFF")]
        [HostNodeAttribute("Editable", "VA_RESPONSEINHIBITOFF")]
        [HostNodeAttribute("Editable", "VA_RESPONSEINHIBITON")]
        [HostNodeAttribute("Editable", "VA_GLOVEMODEON")]
        [HostNodeAttribute("Editable", "VA_GLOVEMODEOFF")]
        [HostNodeAttribute("Editable", "VA_WAVECHNLIST")]
        [HostNodeAttribute("Editable", "VA_CALLPRIORITYLEVELNORMAL")]
        [HostNodeAttribute("Editable", "VA_CALLPRIORITYLEVELHIGH")]
        [HostNodeAttribute("Editable", "VA_ONETOUCHPREDEFINEDTGCALL")]
        [HostNodeAttribute("Editable", "VA_SWCHTORADIO")]
        [HostNodeAttribute("Editable", "VA_SWCHTOWAVE")]
        [HostNodeAttribute("Editable", "VA_WAVECHN1")]
        [HostNodeAttribute("Editable", "VA_WAVECHN2")]
        [HostNodeAttribute("Editable", "VA_WAVECHN3")]
        [HostNodeAttribute("Editable", "VA_WAVECHN4")]
        [HostNodeAttribute("Editable", "VA_WAVECHN5")]
        [HostNodeAttribute("Editable", "VA_WAVECHN6")]
        [HostNodeAttribute("Editable", "VA_WAVECHN7")]
        [HostNodeAttribute("Editable", "VA_WAVECHN8")]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static Boolean IntelligentAudioOn_Editable(INode self)
        {
            // The field is read with an as-cast, so a missing sibling, or one of another type,
            // yields null. That skips the type test and leaves the decision to the list item check
            // below.
            IListField SibForType = self.GetSibling("VAC_ANNOUNCEMENTTYPE") as IListField;
            if (SibForType !=null)
            {
                // Example: with the type set to NONE or TTS, the prompt field is locked at once,
                // whatever list items exist. With any other type, the result depends on the list
                // items alone.
                if((SibForType.Value == VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key)|| (SibForType.Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key))
                {
                    return false;
                }
            }
            // The list items set is referenced as optional, so it may not be resolved; the count
            // below treats that as no items.
            IRecSet ListItemsRecs = self.GetSibling("VoiceAnnouncementListItems") as IRecSet;
            // Count() comes from System.Linq over the record set. One or more records makes the
            // field editable, and an empty set locks it even when the type allows editing.
            return ListItemsRecs != null && ListItemsRecs.Count() > 0;
        }

        #region TTS
        /// <summary>
        /// The TTS-only settings, such as the language pack, channel, zone and speed rate, are
        /// editable exactly when the announcement type is TTS. They are locked for NONE, for any
        /// other type, and when the type sibling is missing.
        /// </summary>
        [HostNodeAttribute("Editable", "VAC_TTSLANGPACK")]
        [HostNodeAttribute("Editable", "VAC_TTSCHAN")]
        [HostNodeAttribute("Editable", "VAC_TTSZONE")]
        [HostNodeAttribute("Editable", "VAC_TTSPB")]
        [HostNodeAttribute("Editable", "VAC_TTSTM")]
        [HostNodeAttribute("Editable", "VAC_TTSJTS")]
        [HostNodeAttribute("Editable", "VAC_TTSSPEEDRATE")]
        [HostNodeAttribute("Editable", "VAC_TEXTTOSPEECHFORDMR3STATUSENABLE")]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static Boolean TTS_Editable(INode self)
        {
            // The type is read the same null-tolerant way as in the prompt rule, and a missing
            // type makes the result false.
            IListField SibForType = self.GetSibling("VAC_ANNOUNCEMENTTYPE") as IListField;
            if (SibForType != null)
            {
                // Only the TTS key unlocks these fields, and unlike the prompt rule, the list
                // items play no part.
                if (SibForType.Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the language pack against the announcement type. When the type is anything other
        /// than TTS, the pack must hold its NONE key; otherwise error E209500001 is reported on the
        /// node and validation fails. With type TTS, or with no type sibling, every pack value
        /// passes.
        /// </summary>
        [HostNodeAttribute("Valid", "VAC_TTSLANGPACK")]
        public static Boolean TTS_Valid(INode self)
        {
            IListField SibForType = self.GetSibling("VAC_ANNOUNCEMENTTYPE") as IListField;
            if (SibForType != null)
            {
                // The pack is read as a string field sibling, and its value is compared with the
                // NONE key of the language pack list.
                IStrField SibForTTSLangPack = self.GetSibling("VAC_TTSLANGPACK") as IStrField;
                // Example: type NONE with pack NONE passes, and type NONE with any other pack key
                // fails. Type TTS passes with any pack.
                if (SibForType.Value != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
                {
                    if (SibForTTSLangPack.Value != VAC_TTSLANGPACK_Lov.NONE.Key)
                    {
                        self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.E209500001);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// This passive setter pairs with TTS_Valid. Whenever the type is not TTS, it writes the
        /// language pack's NONE key into self, which is the one pack value TTS_Valid accepts in
        /// that case.
        /// </summary>
        [HostNodeAttribute("PassiveValueSetter", "VAC_TTSLANGPACK")]
        public static void TTS_ValueSetter(INode self)
        {
            IListField SibForType = self.GetSibling("VAC_ANNOUNCEMENTTYPE") as IListField;
            // Unlike the other rules here, the type sibling is read without a null check, so this
            // setter needs VAC_ANNOUNCEMENTTYPE to be present. A TTS type leaves the current pack
            // untouched.
            if (SibForType.Value != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
            {
                (self as IStrField).Value = VAC_TTSLANGPACK_Lov.NONE.Key;
            }
        }

        #endregion
    }
}
