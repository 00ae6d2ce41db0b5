/*
 * Holds a fixed table of named integer codes. Each code is a static read-only KeyValuePair whose
 * string key repeats the field name exactly and whose value is the code. There are no methods, so
 * callers read the fields directly and take either the key or the number. The fields are
 * initialized once, in declaration order, when the class is first used, and none depends on
 * another, so moving them around changes nothing. Codes are neither unique nor sorted, so any
 * lookup from number to name has to decide what to do when it finds several hits.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// As a static class it cannot be instantiated or subclassed, and since KeyValuePair is an
    /// immutable struct held in readonly fields, no caller can change an entry at runtime.
    /// </summary>
    [Serializable]
    public static class CBM_P2BTNLONG_Lov
    {
        /// <summary>
        /// The pair type allows a null value, though every entry here holds a concrete number
        /// between 130 and 244, so code handling this pair type in general still has to cope with
        /// HasValue being false.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VOICECONTROLACTIVATION = new KeyValuePair<string, int?>("VOICECONTROLACTIVATION", 240);
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);
        /// <summary>
        /// Entries are not in numeric order: this one is 222, the next is 223, and the block above
        /// runs from 240 down to 233, so scan the whole class before choosing a new code.
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The attribute adds reflection metadata without changing the key or value; this entry and
        /// TOGGLERESPONSEINHIBITONOFF are the only two that carry it.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
        /// <summary>
        /// 216 sits next to gaps: 218 and 219 are used by no field in this class, nor are 226, 231,
        /// 234 to 236 or 239.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
        /// <summary>
        /// 130 is the lowest code in the class; from here the entries mostly climb, skipping
        /// numbers such as 134, 139 and 142, which no field uses.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        /// <summary>
        /// UNASSIGNED is an ordinary entry with code 135, not a null or zero marker, so a check for
        /// this state compares against 135 like any other value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        /// <summary>
        /// EMERGENCYOFF takes 137, while EMERGENCYON, declared much further down, takes 136, so the
        /// on and off pair is not adjacent in the source.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);
        /// <summary>
        /// The key keeps its underscores and still equals the field name character for character.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// 143 is also the value of MESSAGE, so a search by number that stops at its first match
        /// returns whichever of the two it reaches first; only the key tells them apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);
        /// <summary>
        /// The six one-touch entries take consecutive codes, so ONETCHCALLn equals 159 + n; for
        /// example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>("BACKLIGHT", 166);
        /// <summary>
        /// Same pattern: TGOPTBOARDn equals 166 + n, so TGOPTBOARD1 is 167 and TGOPTBOARD6 is 172.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>("PERMMNTR", 176);
        /// <summary>
        /// 187 and 188 appear again below as TOGINTPAONOFF and TOGEXTPAONOFF, so each of these
        /// numbers maps to two keys.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);
        /// <summary>
        /// VIOBTNn equals 188 + n, giving 189, 190 and 191 for the three buttons.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// Although it is declared after the entries in the 190s, TOGGLEVOX carries 152, another
        /// sign that position in the source says nothing about the value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);
        /// <summary>
        /// 136 fills the slot between UNASSIGNED at 135 and EMERGENCYOFF at 137.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);
        /// <summary>
        /// This repeats QUCKTEXT's 143; see the note there before relying on the number alone.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);
        /// <summary>
        /// This has the same number as TGLINTRNLPAONOFF, and the next line likewise matches
        /// TGLEXTNLPAONONFF at 188.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGINTPAONOFF = new KeyValuePair<string, int?>("TOGINTPAONOFF", 187);
        public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF = new KeyValuePair<string, int?>("TOGEXTPAONOFF", 188);
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);
        /// <summary>
        /// 197 is shared with PHONE further down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);
        public static readonly KeyValuePair<string, int?> CHANNELUP = new KeyValuePair<string, int?>("CHANNELUP", 200);
        public static readonly KeyValuePair<string, int?> CHANNELDOWN = new KeyValuePair<string, int?>("CHANNELDOWN", 201);
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);
        /// <summary>
        /// Like REMOTE_VOICE_DEKEY, this key keeps its underscores and still matches the field name
        /// exactly.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// The three entries that follow take 178, 179 and 177, so they are also out of order
        /// relative to each other.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE takes 197, the same value as IATOG; code working by key can tell the two apart,
        /// but code working by number cannot.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        public static readonly KeyValuePair<string, int?> REKEY = new KeyValuePair<string, int?>("REKEY", 229);
        /// <summary>
        /// This is the second of the two tagged entries; its 232 lies between TOGGLEMUTEONOFF at
        /// 230 and WAVECHANNELLIST at 233.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// The last four entries run from 241 to 244 in order, and 244 on CHANNELKNOB is the
        /// highest code, so the first free number above the range is 245.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
    }
}
