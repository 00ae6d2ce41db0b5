/*
 * Holds the editability, validity and preset rules for the voice-announcement settings, and every
 * rule reads the sibling VAC_ANNOUNCEMENTTYPE list field. NONE locks both the per-feature and the
 * TTS fields. TTS opens only the text-to-speech fields. Any other type opens the per-feature
 * fields once the announcement list has entries. Each rule is a static method given the node it is
 * attached to, reading neighbouring fields through GetSibling calls, so the methods keep no shared
 * state. The TTS language pack has a setter that resets it to NONE outside TTS, and a validity
 * rule that demands exactly that.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement
{
    /// <summary>
    /// The methods below are tied to their target fields only through their own HostNode
    /// attributes, so a field joins a rule by adding one more attribute line with the matching
    /// NChRC constant.
    /// </summary>
    [ConstraintSettingClass("VoiceAnnouncement", ConstraintLevel.BOARD)]
    public static class VoiceAnnouncementInternal
    {
        /// <summary>
        /// One editability rule serves every per-feature announcement field listed here. Example:
        /// with type NONE or TTS it returns false for all of them. With any other type and a
        /// VoiceAnnouncementListItems set of three records it returns true. With that set empty or
        /// not found it returns false.
        /// </summary>
        [HostNode("Editable", NChRC.VA_INTELLIGENTAUDIOON)]
        [HostNode("Editable", NChRC.VA_INTELLIGENTAUDIOOFF)]
        [HostNode("Editable", NChRC.VA_ALLALERTTONESON)]
        [HostNode("Editable", NChRC.VA_ALLALERTTONESOFF)]
        [HostNode("Editable", NChRC.VA_BACKLIGHTAUTOON)]
        [HostNode("Editable", NChRC.VA_BACKLIGHTAUTOOFF)]
        [HostNode("Editable", NChRC.VA_BATTERYINDICATORLOW)]
        [HostNode("Editable", NChRC.VA_BATTERYINDICATORMEDIUM)]
        [HostNode("Editable", NChRC.VA_BATTERYINDICATORHIGH)]
        [HostNode("Editable", NChRC.VA_BRIGHTNESS)]
        [HostNode("Editable", NChRC.VA_BRIGHTNESSLEVEL1)]
        [HostNode("Editable", NChRC.VA_BRIGHTNESSLEVEL2)]
        [HostNode("Editable", NChRC.VA_BRIGHTNESSLEVEL3)]
        [HostNode("Editable", NChRC.VA_BRIGHTNESSLEVEL4)]
        [HostNode("Editable", NChRC.VA_BLUETOOTHCONNECT)]
        [HostNode("Editable", NChRC.VA_BLUETOOTHDISCONNECT)]
        [HostNode("Editable", NChRC.VA_ROUTEAUDIOTOBLUETOOTH)]
        [HostNode("Editable", NChRC.VA_ROUTEAUDIOTOSPEAKER)]
        [HostNode("Editable", NChRC.VA_CALLFORWARDINGSET)]
        [HostNode("Editable", NChRC.VA_CALLFORWARDINGCLEAR)]
        [HostNode("Editable", NChRC.VA_CALLALERT)]
        [HostNode("Editable", NChRC.VA_CALLLOG)]
        [HostNode("Editable", NChRC.VA_CONTACTS)]
        [HostNode("Editable", NChRC.VA_DAYMODE)]
        [HostNode("Editable", NChRC.VA_NIGHTMODE)]
        [HostNode("Editable", NChRC.VA_EMERGENCYOFF)]
        [HostNode("Editable", NChRC.VA_EMERGENCYON)]
        [HostNode("Editable", NChRC.VA_EXTERNALPUBLICADDRESSON)]
        [HostNode("Editable", NChRC.VA_EXTERNALPUBLICADDRESSOFF)]
        [HostNode("Editable", NChRC.VA_HIGHPOWER)]
        [HostNode("Editable", NChRC.VA_LOWPOWER)]
        [HostNode("Editable", NChRC.VA_HORNLIGHTSON)]
        [HostNode("Editable", NChRC.VA_HORNLIGHTSOFF)]
        [HostNode("Editable", NChRC.VA_INTERNALPUBLICADDRESSON)]
        [HostNode("Editable", NChRC.VA_INTERNALPUBLICADDRESSOFF)]
        [HostNode("Editable", NChRC.VA_KEYPADLOCKON)]
        [HostNode("Editable", NChRC.VA_KEYPADLOCKOFF)]
        [HostNode("Editable", NChRC.VA_MANUALDIALFORPRIVATECALL)]
        [HostNode("Editable", NChRC.VA_MANUALSITEROAM)]
        [HostNode("Editable", NChRC.VA_MICROPHONEAGCON)]
        [HostNode("Editable", NChRC.VA_MICROPHONEAGCOFF)]
        [HostNode("Editable", NChRC.VA_MONITOR)]
        [HostNode("Editable", NChRC.VA_NUISANCEDELETE)]
        [HostNode("Editable", NChRC.VA_PERMANENTMONITORON)]
        [HostNode("Editable", NChRC.VA_PERMANENTMONITOROFF)]
        [HostNode("Editable", NChRC.VA_PRIVACYON)]
        [HostNode("Editable", NChRC.VA_PRIVACYOFF)]
        [HostNode("Editable", NChRC.VA_RADIOCHECK)]
        [HostNode("Editable", NChRC.VA_RADIODISABLE)]
        [HostNode("Editable", NChRC.VA_RADIOENABLE)]
        [HostNode("Editable", NChRC.VA_REMOTEMONITOR)]
        [HostNode("Editable", NChRC.VA_REPEATERMODE)]
        [HostNode("Editable", NChRC.VA_TALKAROUNDMODE)]
        [HostNode("Editable", NChRC.VA_SCANON)]
        [HostNode("Editable", NChRC.VA_SCANOFF)]
        [HostNode("Editable", NChRC.VA_SITELOCKON)]
        [HostNode("Editable", NChRC.VA_SITELOCKOFF)]
        [HostNode("Editable", NChRC.VA_TEXTMESSAGE)]
        [HostNode("Editable", NChRC.VA_TIGHTSQUELCH)]
        [HostNode("Editable", NChRC.VA_NORMALSQUELCH)]
        [HostNode("Editable", NChRC.VA_STATUSLIST)]
        [HostNode("Editable", NChRC.VA_TXINTERRUPTREMOTEDEKEY)]
        [HostNode("Editable", NChRC.VA_VOXON)]
        [HostNode("Editable", NChRC.VA_VOXOFF)]
        [HostNode("Editable", NChRC.VA_VOICEANNOUNCEMENTON)]
        [HostNode("Editable", NChRC.VA_VOICEANNOUNCEMENTOFF)]
        [HostNode("Editable", NChRC.VA_ONETOUCHHOMEREVERT)]
        [HostNode("Editable", NChRC.VA_ONETOUCHPRIVATECALL)]
        [HostNode("Editable", NChRC.VA_ONETOUCHGROUPCALL)]
        [HostNode("Editable", NChRC.VA_ONETOUCHCALLALERTSENDING)]
        [HostNode("Editable", NChRC.VA_ONETOUCHTEXTMESSAGESENDING)]
        [HostNode("Editable", NChRC.VA_ONETOUCHSTATUSSENDING)]
        [HostNode("Editable", NChRC.VA_ONETOUCHMESSAGESENDING)]
        [HostNode("Editable", NChRC.VA_ONETOUCHTELEGRAMSENDING)]
        [HostNode("Editable", NChRC.VA_ONETOUCHPHONECALL)]
        [HostNode("Editable", NChRC.VA_TELEMETRYBUTTON1)]
        [HostNode("Editable", NChRC.VA_TELEMETRYBUTTON2)]
        [HostNode("Editable", NChRC.VA_TELEMETRYBUTTON3)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE1)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE2)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE3)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE4)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE5)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE6)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE7)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE8)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE9)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE10)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE11)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE12)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE13)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE14)]
        [HostNode("Editable", NChRC.VA_OPTIONBOARDFEATURE15)]
        [HostNode("Editable", NChRC.VA_RADIOALIASDISPLAY)]
        [HostNode("Editable", NChRC.VA_GPSON)]
        [HostNode("Editable", NChRC.VA_GPSOFF)]
        [HostNode("Editable", NChRC.VA_JOBTICKETS)]
        [HostNode("Editable", NChRC.VA_ACTIONLIST)]
        [HostNode("Editable", NChRC.VA_PHONEENTRYLIST)]
        [HostNode("Editable", NChRC.VA_PHONEMANUALDIAL)]
        [HostNode("Editable", NChRC.VA_PHONEEXIT)]
        [HostNode("Editable", NChRC.VA_BLUETOOTHDISCOVERABLEON)]
        [HostNode("Editable", NChRC.VA_BLUETOOTHDISCOVERABLEOFF)]
        [HostNode("Editable", NChRC.VA_RINGTONESTYLE)]
        [HostNode("Editable", NChRC.VA_NOTIFICATIONS)]
        [HostNode("Editable", NChRC.VA_MANDOWNON)]
        [HostNode("Editable", NChRC.VA_MANDOWNOFF)]
        [HostNode("Editable", NChRC.VA_DYNAMICDISTORTIONCONTROLON)]
        [HostNode("Editable", NChRC.VA_DYNAMICDISTORTIONCONTROLOFF)]
        [HostNode("Editable", NChRC.VA_HOWLINGSUPPRESSORON)]
        [HostNode("Editable", NChRC.VA_HOWLINGSUPPRESSOROFF)]
        [HostNode("Editable", NChRC.VA_ANALOGVOICESCRAMBLINGON)]
        [HostNode("Editable", NChRC.VA_ANALOGVOICESCRAMBLINGOFF)]
        [HostNode("Editable", NChRC.VA_ANALOGVOICESCRAMBLING3PT29KHZ)]
        [HostNode("Editable", NChRC.VA_ANALOGVOICESCRAMBLING3PT39KHZ)]
        [HostNode("Editable", NChRC.VA_ANALOGVOICESCRAMBLING3PT5KHZ)]
        [HostNode("Editable", NChRC.VA_FLEXIBLERXLISTON)]
        [HostNode("Editable", NChRC.VA_FLEXIBLERXLISTOFF)]
        [HostNode("Editable", NChRC.VA_BATTERYLILONSELECTED)]
        [HostNode("Editable", NChRC.VA_BATTERYNIMHSELECTED)]
        [HostNode("Editable", NChRC.VA_BATTERYINVALIDSELECTED)]
        [HostNode("Editable", NChRC.VA_CHARGERINVALIDSELECTED)]
        [HostNode("Editable", NChRC.VA_BATTERYCHARGERINVALIDSELECTED)]
        [HostNode("Editable", NChRC.VA_CHARGINGERRORSELECTED)]
        [HostNode("Editable", NChRC.VA_EXTERNALAUDIOON)]
        [HostNode("Editable", NChRC.VA_EXTERNALAUDIOOFF)]
        [HostNode("Editable", NChRC.VA_TRILLENHANCEON)]
        [HostNode("Editable", NChRC.VA_TRILLENHANCEOFF)]
        [HostNode("Editable", NChRC.VA_HOMECHANNELREMINDERSILENCED)]
        [HostNode("Editable", NChRC.VA_NEWHOMECHANNEL)]
        [HostNode("Editable", NChRC.VA_NONHOMECHANNEL)]
        [HostNode("Editable", NChRC.VA_REKEY)]
        [HostNode("Editable", NChRC.VA_WIFION)]
        [HostNode("Editable", NChRC.VA_WIFIOFF)]
        [HostNode("Editable", NChRC.VA_WIFIENABLED)]
        [HostNode("Editable", NChRC.VA_WIFIDISABLED)]
        [HostNode("Editable", NChRC.VA_WIFICONNECTED)]
        [HostNode("Editable", NChRC.VA_VIBRATESTYLE)]
        [HostNode("Editable", NChRC.VA_WRONGBATTERY)]
        [HostNode("Editable", NChRC.VA_TRANSMITINHIBITON)]
        [HostNode("Editable", NChRC.VA_TRANSMITINHIBITOFF)]
        [HostNode("Editable", NChRC.VA_RINGTONESTYLESILENT)]
        [HostNode("Editable", NChRC.VA_CANCEL)]
        [HostNode("Editable", NChRC.VA_INDOORLOCATIONON)]
        [HostNode("Editable", NChRC.VA_INDOORLOCATIONOFF)]
        [HostNode("Editable", NChRC.VA_INTELLIGENTAUDIOOFF)]
        [HostNode("Editable", NChRC.VA_RESPONSEINHIBITOFF)]
        [HostNode("Editable", NChRC.VA_RESPONSEINHIBITON)]
        [HostNode("Editable", NChRC.VA_WAVECHNLIST)]
        [HostNode("Editable", NChRC.VA_CALLPRIORITYLEVELNORMAL)]
        [HostNode("Editable", NChRC.VA_CALLPRIORITYLEVELHIGH)]
        [HostNode("Editable", NChRC.VA_ONETOUCHPREDEFINEDTGCALL)]
        [HostNode("Editable", NChRC.VA_SWCHTORADIO)]
        [HostNode("Editable", NChRC.VA_SWCHTOWAVE)]
        [HostNode("Editable", NChRC.VA_WAVECHN1)]
        [HostNode("Editable", NChRC.VA_WAVECHN2)]
        [HostNode("Editable", NChRC.VA_WAVECHN3)]
        [HostNode("Editable", NChRC.VA_WAVECHN4)]
        [HostNode("Editable", NChRC.VA_WAVECHN5)]
        [HostNode("Editable", NChRC.VA_WAVECHN6)]
        [HostNode("Editable", NChRC.VA_WAVECHN7)]
        [HostNode("Editable", NChRC.VA_WAVECHN8)]
        [HostNode("Editable", NChRC.VA_PLAYLATESTNEXTAUDIO)]
        [HostNode("Editable", NChRC.VA_PLAYALLAUDIOS)]
        [HostNode("Editable", NChRC.VA_RENTALEXPIRED)]
        [HostNode("Editable", NChRC.VA_RENTALPERIODEXTENDED)]
        [HostNode("Editable", NChRC.VA_RENTALEXPIRINGSOON1)]
        [HostNode("Editable", NChRC.VA_RENTALEXPIRINGSOON2)]
        [HostNode("Editable", NChRC.VA_PREVENTIVEMAINTENANCEREMINDER)]
        [HostNode("Editable", NChRC.VA_SMAREMINDER)]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static Boolean VoiceAnnouncementFields_Editable(INode self)
        {
            // Editable rule: different announcement type can be display or not
            IListField listField = self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");
            // A missing type field skips the type test and leaves the decision to the list check
            // below.
            if (listField != null)
            {
                // NONE and TTS both lock these fields, while TTS_Editable opens the TTS fields
                // only for TTS, so the two groups are never editable at the same time.
                if (listField.Value == VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key ||
                    listField.Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
                {
                    // Returning here means the item list is not consulted at all for these two
                    // types.
                    return false;
                }
            }

            // With any other type, an item can only be assigned once the announcement list holds
            // at least one entry; an empty or unresolved list keeps every field read-only.
            return self.GetSibling<IRecSet>("VoiceAnnouncementListItems")?.Any() == true;
        }

        /// <summary>
        /// TTS settings are editable only when the type field exists and holds TTS. A missing type
        /// field, or any other type including NONE, locks all eight fields listed.
        /// </summary>
        [HostNode("Editable", NChRC.VAC_TTSLANGPACK)]
        [HostNode("Editable", NChRC.VAC_TTSCHAN)]
        [HostNode("Editable", NChRC.VAC_TTSZONE)]
        [HostNode("Editable", NChRC.VAC_TTSPB)]
        [HostNode("Editable", NChRC.VAC_TTSTM)]
        [HostNode("Editable", NChRC.VAC_TTSJTS)]
        [HostNode("Editable", NChRC.VAC_TTSSPEEDRATE)]
        [HostNode("Editable", NChRC.VAC_TEXTTOSPEECHFORDMR3STATUSENABLE)]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static Boolean TTS_Editable(INode self)
        {
            // Editable rule: type = TTS
            IListField listField = self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");
            // Unlike VoiceAnnouncementFields_Editable, the item list plays no part here and only
            // the type decides.
            if (listField != null)
            {
                if (listField.Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
                {
                    return true;
                }
            }

            // Reached when the type field is missing or holds anything other than TTS.
            return false;
        }

        /// <summary>
        /// The power-up status announcement follows the opposite default. It stays editable for TTS
        /// and every other non-NONE type, and also when the type field cannot be found.
        /// </summary>
        [HostNode("Editable", NChRC.VAC_POWERUPSTATUSANNOUNCEMENTENABLE)]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static Boolean PowerUpAnnouncement_Editable(INode self)
        {
            // Editable rule: type != none
            IListField listField = self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");
            // A missing type field is treated like a non-NONE type.
            if (listField != null)
            {
                if (listField.Value == VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key)
                {
                    return false;
                }
            }

            // Any type other than NONE, or no type field at all, arrives here.
            return true;
        }

        /// <summary>
        /// The language pack is valid only when it matches the type. Examples: type NONE with a
        /// chosen pack sends CSR_VAC_TTSLANGPACK_SET and fails. Type TTS with pack NONE sends
        /// CSR_VAC_TTSLANGPACK_SET_NONE and fails. Type TTS with a chosen pack passes, and so does
        /// type NONE with pack NONE.
        /// </summary>
        [HostNode("Valid", NChRC.VAC_TTSLANGPACK)]
        public static Boolean TTS_Valid(INode self)
        {
            // Valid rule: the language pack must be none unless type = TTS, and can not be none when type = TTS
            IListField listField = self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");
            // The pack is compared by its Key string, so both checks below turn on string equality
            // with VAC_TTSLANGPACK_Lov.NONE.Key.
            IStrField strField = self.GetSiblingNotNull<IStrField>(NChRC.VAC_TTSLANGPACK);

            // The first check covers every non-TTS type, not only NONE, so any pack other than
            // NONE fails under those types, with an error code distinct from the one below.
            if (listField != null)
            {
                if (listField.Value != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key &&
                    strField.Value != VAC_TTSLANGPACK_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CSR_VAC_TTSLANGPACK_SET);
                    // Returning right after the error keeps the second check from running, so at
                    // most one error is sent per call.
                    return false;
                }
            }

            // The reverse case: TTS needs a real pack, so a NONE pack under TTS is an error.
            if (listField.Value == VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key &&
                strField.Value == VAC_TTSLANGPACK_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.CSR_VAC_TTSLANGPACK_SET_NONE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This setter writes NONE for any non-TTS type and leaves the value alone under TTS. After
        /// it runs with the same type, the first check in TTS_Valid cannot fail, while the second
        /// still can.
        /// </summary>
        [HostNode("PassiveValueSetter", NChRC.VAC_TTSLANGPACK)]
        public static void TTS_ValueSetter(INode self)
        {
            // ValueSetter rule: when type != TTS, the language pack is preset to none
            if (self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE").Value != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key)
            {
                // The node passed in is the language pack field itself, so it is cast to IStrField
                // and overwritten with the NONE key.
                self.Cast<IStrField>().Value = VAC_TTSLANGPACK_Lov.NONE.Key;
            }
        }

        /// <summary>
        /// The voice pack locks only when both conditions hold together. Example: type NONE with
        /// priority DISABLED returns false. Type NONE with any other priority, or any non-NONE
        /// type, returns true.
        /// </summary>
        [HostNode("Editable", NChRC.VAC_VOICEPACK)]
        public static Boolean VoicePack_Editable(INode self)
        {
            // Editable rule: not editable when VAC_ANNOUNCEMENTTYPE is None and RC_VOICECONTROLPRIORITY is Disabled
            IListField listField1 = self.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");
            IListField listField2 = self.GetSiblingNotNull<IListField>(NChRC.RC_VOICECONTROLPRIORITY);
            // The null-conditional reads make a missing field compare unequal, so if either field
            // cannot be found the voice pack stays editable.
            if (listField1?.Value == VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key &&
                listField2?.Value == RC_VOICECONTROLPRIORITY_Lov.DISABLED.Key)
            {
                // Reached only for the pair NONE and DISABLED.
                return false;
            }

            return true;
        }
    }
}
