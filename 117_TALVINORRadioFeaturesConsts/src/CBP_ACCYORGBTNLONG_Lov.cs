/*
 * Holds a fixed table of named integer codes, one public static read-only pair per field. Each
 * pair's Key repeats its field's name as a string, and its Value is the code for that name.
 * Nothing is computed. The static initializer builds every pair the first time any member of the
 * class is touched, and none of them can change afterwards. Callers read Key for the name or Value
 * for the number. Value is declared as a nullable Int32, but every entry here holds a real number
 * between 128 and 252, and a few numbers are shared by two names.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    
    /// <summary>
    /// Being static, the class has no instances, so each pair is reached only through the type
    /// name, for example CBP_ACCYORGBTNLONG_Lov.CONFIRM.Value, which gives 221.
    /// </summary>
    [Serializable]
    public static class CBP_ACCYORGBTNLONG_Lov
    {
        /// <summary>
        /// Entries follow neither name nor code order: this one is 240 and the next ones are 238,
        /// 237 and 233. Anything that needs them sorted, or needs to find a name from a number, has
        /// to sort or scan them itself.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> VOICECONTROLACTIVATION = new KeyValuePair<string, Int32?>("VOICECONTROLACTIVATION", 240);

        /// <summary>
        /// The Key string is a literal copy, not a nameof expression. Renaming a field leaves its
        /// Key unchanged, so code that matches on the string keeps seeing the old spelling until
        /// the literal is edited too.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> WAVERADIOTOGGLE = new KeyValuePair<string, Int32?>("WAVERADIOTOGGLE", 238);

        public static readonly KeyValuePair<string, Int32?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, Int32?>("TOGGLECALLPRIORITYLEVEL", 237);

        public static readonly KeyValuePair<string, Int32?> WAVECHANNELLIST = new KeyValuePair<string, Int32?>("WAVECHANNELLIST", 233);

        public static readonly KeyValuePair<string, Int32?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, Int32?>("HOMECHANNELREMINDERSILENCED", 222);

        /// <summary>
        /// HOMECHANNELRESET (223) sits right after the 222 entry. The run then goes on further
        /// down, from TOGGLEWIFIONOFF at 224 through REKEY at 229, with INDOORLOCATIONONOFF (227)
        /// and TOGGLEMUTEONOFF (230) placed here in between.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> HOMECHANNELRESET = new KeyValuePair<string, Int32?>("HOMECHANNELRESET", 223);

        public static readonly KeyValuePair<string, Int32?> INDOORLOCATIONONOFF = new KeyValuePair<string, Int32?>("INDOORLOCATIONONOFF", 227);

        /// <summary>
        /// The attribute only adds metadata to the field for code that reads attributes through
        /// reflection. The pair's Key and Value are unaffected by it.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLEMUTEONOFF = new KeyValuePair<string, Int32?>("TOGGLEMUTEONOFF", 230);

        /// <summary>
        /// Keys keep their abbreviated spellings exactly as written, so a lookup by name must use
        /// the same characters, for example "REPLAYTTSMSG" and not a longer form.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> REPLAYTTSMSG = new KeyValuePair<string, Int32?>("REPLAYTTSMSG", 216);

        public static readonly KeyValuePair<string, Int32?> TOGEXTERNALAUDIO = new KeyValuePair<string, Int32?>("TOGEXTERNALAUDIO", 219);

        public static readonly KeyValuePair<string, Int32?> TOGTRILLENHANCE = new KeyValuePair<string, Int32?>("TOGTRILLENHANCE", 220);

        /// <summary>
        /// CONFIRM (221) and CANCEL (217, further down) are separate entries with separate codes.
        /// Neither is derived from the other.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CONFIRM = new KeyValuePair<string, Int32?>("CONFIRM", 221);
        
        /// <summary>
        /// The lowest code in the table, 128, starts a run in which each step adds one:
        /// TGLBCKLGHTONOFF 128, TGLMNTRONOFF 129, on through KYPDLOCK 134.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGLBCKLGHTONOFF = new KeyValuePair<string, Int32?>("TGLBCKLGHTONOFF", 128);

        public static readonly KeyValuePair<string, Int32?> TGLMNTRONOFF = new KeyValuePair<string, Int32?>("TGLMNTRONOFF", 129);

        public static readonly KeyValuePair<string, Int32?> TGLRPTRTLKARD = new KeyValuePair<string, Int32?>("TGLRPTRTLKARD", 130);

        public static readonly KeyValuePair<string, Int32?> TGLSCANONOFF = new KeyValuePair<string, Int32?>("TGLSCANONOFF", 131);

        public static readonly KeyValuePair<string, Int32?> TGLHILOWPWR = new KeyValuePair<string, Int32?>("TGLHILOWPWR", 132);

        public static readonly KeyValuePair<string, Int32?> NUISANCEDEL = new KeyValuePair<string, Int32?>("NUISANCEDEL", 133);

        public static readonly KeyValuePair<string, Int32?> KYPDLOCK = new KeyValuePair<string, Int32?>("KYPDLOCK", 134);

        /// <summary>
        /// UNASSIGNED is an ordinary entry whose Value holds the number 135, not null. A HasValue
        /// test treats it like any other code and won't flag it as empty.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> UNASSIGNED = new KeyValuePair<string, Int32?>("UNASSIGNED", 135);

        /// <summary>
        /// EMERGENCYOFF is 137. Its partner EMERGENCYON is 136 but is declared much further down,
        /// so codes 135 to 138 are spread across the file.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> EMERGENCYOFF = new KeyValuePair<string, Int32?>("EMERGENCYOFF", 137);

        public static readonly KeyValuePair<string, Int32?> TGLTGHTNORMSQLCH = new KeyValuePair<string, Int32?>("TGLTGHTNORMSQLCH", 138);

        /// <summary>
        /// Underscores in a Key are part of the string, so "REMOTE_VOICE_DEKEY" and
        /// BTN_PRESS_FUNC_JOB_TICKETS must be matched with them included.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, Int32?>("REMOTE_VOICE_DEKEY", 140);

        public static readonly KeyValuePair<string, Int32?> TGPRVSERVONOFF = new KeyValuePair<string, Int32?>("TGPRVSERVONOFF", 141);

        /// <summary>
        /// QUCKTEXT holds 143, and MESSAGE further down holds 143 as well. A lookup by number alone
        /// cannot tell these two names apart.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> QUCKTEXT = new KeyValuePair<string, Int32?>("QUCKTEXT", 143);

        public static readonly KeyValuePair<string, Int32?> REMTEMNTR = new KeyValuePair<string, Int32?>("REMTEMNTR", 144);

        public static readonly KeyValuePair<string, Int32?> RADIOCHCK = new KeyValuePair<string, Int32?>("RADIOCHCK", 145);

        public static readonly KeyValuePair<string, Int32?> RADIOENABLE = new KeyValuePair<string, Int32?>("RADIOENABLE", 146);

        public static readonly KeyValuePair<string, Int32?> RADIODISABLED = new KeyValuePair<string, Int32?>("RADIODISABLED", 147);

        public static readonly KeyValuePair<string, Int32?> UCL = new KeyValuePair<string, Int32?>("UCL", 148);

        public static readonly KeyValuePair<string, Int32?> ZONESCROLL = new KeyValuePair<string, Int32?>("ZONESCROLL", 149);

        public static readonly KeyValuePair<string, Int32?> MANUALDIALPRVTE = new KeyValuePair<string, Int32?>("MANUALDIALPRVTE", 151);

        /// <summary>
        /// The six ONETCHCALL entries are consecutive, so entry n has the code 159 + n. For
        /// example, ONETCHCALL4 gives 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ONETCHCALL1 = new KeyValuePair<string, Int32?>("ONETCHCALL1", 160);

        public static readonly KeyValuePair<string, Int32?> ONETCHCALL2 = new KeyValuePair<string, Int32?>("ONETCHCALL2", 161);

        public static readonly KeyValuePair<string, Int32?> ONETCHCALL3 = new KeyValuePair<string, Int32?>("ONETCHCALL3", 162);

        public static readonly KeyValuePair<string, Int32?> ONETCHCALL4 = new KeyValuePair<string, Int32?>("ONETCHCALL4", 163);

        public static readonly KeyValuePair<string, Int32?> ONETCHCALL5 = new KeyValuePair<string, Int32?>("ONETCHCALL5", 164);

        public static readonly KeyValuePair<string, Int32?> ONETCHCALL6 = new KeyValuePair<string, Int32?>("ONETCHCALL6", 165);

        /// <summary>
        /// The TGOPTBOARD entries follow the same pattern, with entry n at 166 + n. For example,
        /// TGOPTBOARD3 gives 166 + 3 = 169, and TGOPTBOARD6 ends at 172.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD1 = new KeyValuePair<string, Int32?>("TGOPTBOARD1", 167);

        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD2 = new KeyValuePair<string, Int32?>("TGOPTBOARD2", 168);

        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD3 = new KeyValuePair<string, Int32?>("TGOPTBOARD3", 169);

        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD4 = new KeyValuePair<string, Int32?>("TGOPTBOARD4", 170);

        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD5 = new KeyValuePair<string, Int32?>("TGOPTBOARD5", 171);

        public static readonly KeyValuePair<string, Int32?> TGOPTBOARD6 = new KeyValuePair<string, Int32?>("TGOPTBOARD6", 172);

        public static readonly KeyValuePair<string, Int32?> PERMMNTR = new KeyValuePair<string, Int32?>("PERMMNTR", 176);

        /// <summary>
        /// VIOBTN1 to VIOBTN3 take 189 to 191, so entry n is 188 + n. BATTINDICATOR (192, declared
        /// later) follows straight on.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> VIOBTN1 = new KeyValuePair<string, Int32?>("VIOBTN1", 189);

        public static readonly KeyValuePair<string, Int32?> VIOBTN2 = new KeyValuePair<string, Int32?>("VIOBTN2", 190);

        public static readonly KeyValuePair<string, Int32?> VIOBTN3 = new KeyValuePair<string, Int32?>("VIOBTN3", 191);

        public static readonly KeyValuePair<string, Int32?> TGALTTONEONOFF = new KeyValuePair<string, Int32?>("TGALTTONEONOFF", 193);

        /// <summary>
        /// TOGGLEVOX (152) falls between MANUALDIALPRVTE (151) and PHONEMANUALDIAL (153), although
        /// all three are declared in different places.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> TOGGLEVOX = new KeyValuePair<string, Int32?>("TOGGLEVOX", 152);

        public static readonly KeyValuePair<string, Int32?> SITELOCKONOFF = new KeyValuePair<string, Int32?>("SITELOCKONOFF", 173);

        public static readonly KeyValuePair<string, Int32?> ROAMONOFF = new KeyValuePair<string, Int32?>("ROAMONOFF", 174);

        /// <summary>
        /// EMERGENCYON's 136 completes the run 135 to 138 with the entries declared near the top.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> EMERGENCYON = new KeyValuePair<string, Int32?>("EMERGENCYON", 136);

        public static readonly KeyValuePair<string, Int32?> RADIOALIAS = new KeyValuePair<string, Int32?>("RADIOALIAS", 157);

        public static readonly KeyValuePair<string, Int32?> TGLRADIOACCSPK = new KeyValuePair<string, Int32?>("TGLRADIOACCSPK", 175);

        public static readonly KeyValuePair<string, Int32?> PHONECALL = new KeyValuePair<string, Int32?>("PHONECALL", 198);

        public static readonly KeyValuePair<string, Int32?> PHONEMANUALDIAL = new KeyValuePair<string, Int32?>("PHONEMANUALDIAL", 153);

        public static readonly KeyValuePair<string, Int32?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, Int32?>("TGLHOWLINGSUPRESSOR", 206);

        public static readonly KeyValuePair<string, Int32?> DISPSITEALIAS = new KeyValuePair<string, Int32?>("DISPSITEALIAS", 207);

        public static readonly KeyValuePair<string, Int32?> ZONETOGGLE = new KeyValuePair<string, Int32?>("ZONETOGGLE", 155);

        public static readonly KeyValuePair<string, Int32?> PHONEEXIT = new KeyValuePair<string, Int32?>("PHONEEXIT", 199);

        /// <summary>
        /// MESSAGE repeats 143, already used by QUCKTEXT. Building a Dictionary keyed by Value from
        /// every field would throw an ArgumentException when it adds the second of the two. A
        /// linear search by number returns whichever of them it reaches first.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MESSAGE = new KeyValuePair<string, Int32?>("MESSAGE", 143);

        public static readonly KeyValuePair<string, Int32?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, Int32?>("BLUTTHHEADAUDSWCH", 180);

        public static readonly KeyValuePair<string, Int32?> CHNANNCMNT = new KeyValuePair<string, Int32?>("CHNANNCMNT", 181);

        public static readonly KeyValuePair<string, Int32?> TOGDAYNIGHTDISP = new KeyValuePair<string, Int32?>("TOGDAYNIGHTDISP", 182);

        public static readonly KeyValuePair<string, Int32?> TOGCALLFWDSTT = new KeyValuePair<string, Int32?>("TOGCALLFWDSTT", 184);

        public static readonly KeyValuePair<string, Int32?> TOGMIKEAGCONOFF = new KeyValuePair<string, Int32?>("TOGMIKEAGCONOFF", 185);

        public static readonly KeyValuePair<string, Int32?> TOGVOXANNONOFF = new KeyValuePair<string, Int32?>("TOGVOXANNONOFF", 186);

        public static readonly KeyValuePair<string, Int32?> STATUSLST = new KeyValuePair<string, Int32?>("STATUSLST", 194);

        public static readonly KeyValuePair<string, Int32?> CALLLOGACC = new KeyValuePair<string, Int32?>("CALLLOGACC", 195);

        public static readonly KeyValuePair<string, Int32?> CALLALERT = new KeyValuePair<string, Int32?>("CALLALERT", 196);

        /// <summary>
        /// IATOG holds 197, and PHONE further down also holds 197, so a search by code yields two
        /// candidate names.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> IATOG = new KeyValuePair<string, Int32?>("IATOG", 197);

        public static readonly KeyValuePair<string, Int32?> BRIGHTNESS = new KeyValuePair<string, Int32?>("BRIGHTNESS", 202);

        public static readonly KeyValuePair<string, Int32?> GPSONOFF = new KeyValuePair<string, Int32?>("GPSONOFF", 203);

        public static readonly KeyValuePair<string, Int32?> NOTIFICATIONS = new KeyValuePair<string, Int32?>("NOTIFICATIONS", 209);

        public static readonly KeyValuePair<string, Int32?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, Int32?>("TGLDYNAMICDISTORTIONCONTROL", 213);

        /// <summary>
        /// This entry keeps its underscores in the Key, just as REMOTE_VOICE_DEKEY does, and its
        /// code 205 sits between GPSONOFF (203) and TGLHOWLINGSUPRESSOR (206).
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, Int32?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        
        public static readonly KeyValuePair<string, Int32?> FLEXIBLERXLIST = new KeyValuePair<string, Int32?>("FLEXIBLERXLIST", 214);

        /// <summary>
        /// The Bluetooth-named entries use 177 to 180 across four declarations: BLUTTHDISCTOG 177,
        /// BLUTTHCNN 178, BLUTTHDCNN 179 and BLUTTHHEADAUDSWCH 180.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BLUTTHCNN = new KeyValuePair<string, Int32?>("BLUTTHCNN", 178);

        public static readonly KeyValuePair<string, Int32?> BLUTTHDCNN = new KeyValuePair<string, Int32?>("BLUTTHDCNN", 179);

        public static readonly KeyValuePair<string, Int32?> BATTINDICATOR = new KeyValuePair<string, Int32?>("BATTINDICATOR", 192);

        public static readonly KeyValuePair<string, Int32?> BLUTTHDISCTOG = new KeyValuePair<string, Int32?>("BLUTTHDISCTOG", 177);

        public static readonly KeyValuePair<string, Int32?> MANDOWN = new KeyValuePair<string, Int32?>("MANDOWN", 210);

        public static readonly KeyValuePair<string, Int32?> TGLSCRAMLING = new KeyValuePair<string, Int32?>("TGLSCRAMLING", 211);

        public static readonly KeyValuePair<string, Int32?> TOGSCMBLCODE = new KeyValuePair<string, Int32?>("TOGSCMBLCODE", 212);

        /// <summary>
        /// PHONE shares 197 with IATOG. Keys stay distinct, so looking these up by name still gives
        /// exactly one pair each.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> PHONE = new KeyValuePair<string, Int32?>("PHONE", 197);

        public static readonly KeyValuePair<string, Int32?> TXINHIBIT = new KeyValuePair<string, Int32?>("TXINHIBIT", 201);

        /// <summary>
        /// CANCEL (217) sits between REPLAYTTSMSG (216) and TOGEXTERNALAUDIO (219). The number 218
        /// has no entry.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> CANCEL = new KeyValuePair<string, Int32?>("CANCEL", 217);

        public static readonly KeyValuePair<string, Int32?> RINGTONESTYLE = new KeyValuePair<string, Int32?>("RINGTONESTYLE", 208);

        public static readonly KeyValuePair<string, Int32?> TOGGLEWIFIONOFF = new KeyValuePair<string, Int32?>("TOGGLEWIFIONOFF", 224);

        public static readonly KeyValuePair<string, Int32?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, Int32?>("WIFISTATUSANNOUNCEMENT", 225);

        public static readonly KeyValuePair<string, Int32?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, Int32?>("TOGGLEVIBRATESTRENGTH", 226);

        public static readonly KeyValuePair<string, Int32?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLETRANSMITINHIBITONOFF", 228);

        public static readonly KeyValuePair<string, Int32?> REKEY = new KeyValuePair<string, Int32?>("REKEY", 229);

        /// <summary>
        /// Like TOGGLEMUTEONOFF, this field carries the release attribute. Its code 232 has no
        /// neighbour at 231 anywhere in the class.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, Int32?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLERESPONSEINHIBITONOFF", 232);

        /// <summary>
        /// From here the codes climb one step at a time, 241 up to 252, except that 245 has no
        /// entry: CHANNELKNOB is 244 and PLAYLATESTNEXTAUDIO is 246.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> RECENTCALLS = new KeyValuePair<string, Int32?>("RECENTCALLS", 241);

        public static readonly KeyValuePair<string, Int32?> CURRENTSITEINFO = new KeyValuePair<string, Int32?>("CURRENTSITEINFO", 242);

        public static readonly KeyValuePair<string, Int32?> RADIOENABLEDISABLE = new KeyValuePair<string, Int32?>("RADIOENABLEDISABLE", 243);

        public static readonly KeyValuePair<string, Int32?> CHANNELKNOB = new KeyValuePair<string, Int32?>("CHANNELKNOB", 244);

        public static readonly KeyValuePair<string, Int32?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, Int32?>("PLAYLATESTNEXTAUDIO", 246);

        public static readonly KeyValuePair<string, Int32?> PLAYALLAUDIOS = new KeyValuePair<string, Int32?>("PLAYALLAUDIOS", 247);

        public static readonly KeyValuePair<string, Int32?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, Int32?>("TIMEANDDATEANNOUNCEMENT", 248);

        public static readonly KeyValuePair<string, Int32?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, Int32?>("TOGGLEDAYLIGHTSAVING", 249);

        public static readonly KeyValuePair<string, Int32?> AUTONETWORK = new KeyValuePair<string, Int32?>("AUTONETWORK", 250);

        public static readonly KeyValuePair<string, Int32?> BROADBANDNETWORK = new KeyValuePair<string, Int32?>("BROADBANDNETWORK", 251);

        /// <summary>
        /// BROADBANDPTT holds 252, the highest value in the class, so every Value here lies between
        /// 128 and 252.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BROADBANDPTT = new KeyValuePair<string, Int32?>("BROADBANDPTT", 252);
    }
}
