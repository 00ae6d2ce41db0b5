/*
 * Holds a fixed list of named integer codes as static read-only KeyValuePair<string, int?> fields,
 * where each Key repeats its field's name exactly and each Value is the code. Callers read an
 * entry directly: CONFIRM.Key gives "CONFIRM" and CONFIRM.Value gives 221. That lets a caller turn
 * a name into a code or compare a stored code against a known entry. There are no methods and no
 * mutable state, and no field refers to another, so the order in which they are initialised
 * changes no value. Declaration order is not numeric order, and two codes are each held by two
 * names, so lookups by number need care.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;
    using BL.Constructor.Interface;

    /// <summary>
    /// Static, so it has no instances and no constructor to call; every entry is reached through
    /// the type name, as in CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION_Lov.CANCEL. The Value type is
    /// int?, but every entry here holds a number, so a null code read from elsewhere never equals
    /// any entry: null == CANCEL.Value is false, and reading CANCEL.Value.Value never throws.
    /// </summary>
    [Serializable]
    public static class CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION_Lov
    {
        // Lov items
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VOICECONTROLACTIVATION = new System.Collections.Generic.KeyValuePair<String, int?>("VOICECONTROLACTIVATION", 240);
        /// <summary>
        /// The first entries run 240, 238, 237 and 233, then drop to 222, so the list is not sorted
        /// by Value; code that needs ascending codes has to sort by Value rather than rely on the
        /// written order.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> WAVERADIOTOGGLE = new System.Collections.Generic.KeyValuePair<String, int?>("WAVERADIOTOGGLE", 238);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> WAVECHANNELLIST = new System.Collections.Generic.KeyValuePair<String, int?>("WAVECHANNELLIST", 233);
        /// <summary>
        /// Holds 222 while the next line holds 223, so this pair is numerically adjacent;
        /// INDOORLOCATIONONOFF then jumps to 227, and 224 to 226 appear much further down with
        /// TOGGLEWIFIONOFF and the two entries after it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new System.Collections.Generic.KeyValuePair<String, int?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> HOMECHANNELRESET = new System.Collections.Generic.KeyValuePair<String, int?>("HOMECHANNELRESET", 223);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> INDOORLOCATIONONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// Only this field and TOGGLERESPONSEINHIBITONOFF carry the OriginalReleaseVer attribute;
        /// it is metadata on the field and changes neither its Key nor its Value, so anything that
        /// reads it has to do so through reflection on the field.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLEMUTEONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLEMUTEONOFF", 230);
        /// <summary>
        /// From here the values fall back to 216 and then run 219 to 221, so the codes between 216
        /// and 223 are spread over this block and the one above instead of being kept together.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> REPLAYTTSMSG = new System.Collections.Generic.KeyValuePair<String, int?>("REPLAYTTSMSG", 216);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGEXTERNALAUDIO = new System.Collections.Generic.KeyValuePair<String, int?>("TOGEXTERNALAUDIO", 219);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGTRILLENHANCE = new System.Collections.Generic.KeyValuePair<String, int?>("TOGTRILLENHANCE", 220);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CONFIRM = new System.Collections.Generic.KeyValuePair<String, int?>("CONFIRM", 221);
        /// <summary>
        /// The 128 to 135 run starts here: 128 to 131 on these four lines, 132 held by TGLHILOWPWR
        /// far below, then 133 to 135 just after. 128 is the lowest Value anywhere in the class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLBCKLGHTONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLMNTRONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TGLMNTRONOFF", 129);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLRPTRTLKARD = new System.Collections.Generic.KeyValuePair<String, int?>("TGLRPTRTLKARD", 130);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLSCANONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TGLSCANONOFF", 131);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NUISANCEDEL = new System.Collections.Generic.KeyValuePair<String, int?>("NUISANCEDEL", 133);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> KYPDLOCK = new System.Collections.Generic.KeyValuePair<String, int?>("KYPDLOCK", 134);
        /// <summary>
        /// UNASSIGNED is an ordinary entry holding 135, not a null Value, so a test such as code ==
        /// UNASSIGNED.Value is true only for 135 and false for a null code.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> UNASSIGNED = new System.Collections.Generic.KeyValuePair<String, int?>("UNASSIGNED", 135);
        /// <summary>
        /// 138 follows 135 here because 136 and 137 belong to EMERGENCYON and EMERGENCYOFF,
        /// declared much further down.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new System.Collections.Generic.KeyValuePair<String, int?>("TGLTGHTNORMSQLCH", 138);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new System.Collections.Generic.KeyValuePair<String, int?>("REMOTE_VOICE_DEKEY", 140);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGPRVSERVONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// QUCKTEXT holds 143, the same Value as MESSAGE further down, so a lookup from the number
        /// 143 back to a name matches both entries. Building a Dictionary keyed by Value with Add
        /// over all fields would throw ArgumentException on the second of them.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> QUCKTEXT = new System.Collections.Generic.KeyValuePair<String, int?>("QUCKTEXT", 143);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> REMTEMNTR = new System.Collections.Generic.KeyValuePair<String, int?>("REMTEMNTR", 144);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RADIOCHCK = new System.Collections.Generic.KeyValuePair<String, int?>("RADIOCHCK", 145);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RADIOENABLE = new System.Collections.Generic.KeyValuePair<String, int?>("RADIOENABLE", 146);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RADIODISABLED = new System.Collections.Generic.KeyValuePair<String, int?>("RADIODISABLED", 147);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> UCL = new System.Collections.Generic.KeyValuePair<String, int?>("UCL", 148);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ZONESCROLL = new System.Collections.Generic.KeyValuePair<String, int?>("ZONESCROLL", 149);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MANUALDIALPRVTE = new System.Collections.Generic.KeyValuePair<String, int?>("MANUALDIALPRVTE", 151);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RADIOALIAS = new System.Collections.Generic.KeyValuePair<String, int?>("RADIOALIAS", 157);
        /// <summary>
        /// ONETCHCALL1 to ONETCHCALL6 take the consecutive codes 160 to 165, so suffix n maps to
        /// 159 + n; for ONETCHCALL4 that gives 159 + 4 = 163. This pattern holds only for these six
        /// fields and is not computed anywhere in this class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL1 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL1", 160);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL2 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL2", 161);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL3 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL3", 162);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL4 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL4", 163);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL5 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL5", 164);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ONETCHCALL6 = new System.Collections.Generic.KeyValuePair<String, int?>("ONETCHCALL6", 165);
        /// <summary>
        /// TGOPTBOARD1 to TGOPTBOARD6 run 167 to 172, so suffix n maps to 166 + n, giving 169 for
        /// TGOPTBOARD3; no entry in this class holds 166 itself.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD1 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD1", 167);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD2 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD2", 168);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD3 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD3", 169);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD4 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD4", 170);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD5 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD5", 171);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGOPTBOARD6 = new System.Collections.Generic.KeyValuePair<String, int?>("TGOPTBOARD6", 172);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PERMMNTR = new System.Collections.Generic.KeyValuePair<String, int?>("PERMMNTR", 176);
        /// <summary>
        /// VIOBTN1 to VIOBTN3 are consecutive at 189 to 191, with suffix n giving 188 + n.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VIOBTN1 = new System.Collections.Generic.KeyValuePair<String, int?>("VIOBTN1", 189);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VIOBTN2 = new System.Collections.Generic.KeyValuePair<String, int?>("VIOBTN2", 190);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VIOBTN3 = new System.Collections.Generic.KeyValuePair<String, int?>("VIOBTN3", 191);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGALTTONEONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// TOGGLEVOX at 152 and the entries after it take codes the earlier run passed over (152,
        /// then 173 to 175, then 153), so gaps in that run are not free numbers. Before adding an
        /// entry, check its Value against every field in the class, not just its neighbours.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLEVOX = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLEVOX", 152);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SITELOCKONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("SITELOCKONOFF", 173);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ROAMONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("ROAMONOFF", 174);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLRADIOACCSPK = new System.Collections.Generic.KeyValuePair<String, int?>("TGLRADIOACCSPK", 175);
        /// <summary>
        /// PHONECALL (198) and PHONEEXIT (199) are adjacent codes though declared six lines apart,
        /// and PHONEMANUALDIAL on the next line jumps back to 153.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PHONECALL = new System.Collections.Generic.KeyValuePair<String, int?>("PHONECALL", 198);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PHONEMANUALDIAL = new System.Collections.Generic.KeyValuePair<String, int?>("PHONEMANUALDIAL", 153);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new System.Collections.Generic.KeyValuePair<String, int?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DISPSITEALIAS = new System.Collections.Generic.KeyValuePair<String, int?>("DISPSITEALIAS", 207);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLHILOWPWR = new System.Collections.Generic.KeyValuePair<String, int?>("TGLHILOWPWR", 132);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ZONETOGGLE = new System.Collections.Generic.KeyValuePair<String, int?>("ZONETOGGLE", 155);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PHONEEXIT = new System.Collections.Generic.KeyValuePair<String, int?>("PHONEEXIT", 199);
        /// <summary>
        /// MESSAGE repeats 143 from QUCKTEXT. The two pairs differ only by Key, so Equals between
        /// them is false while their Value parts compare equal.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MESSAGE = new System.Collections.Generic.KeyValuePair<String, int?>("MESSAGE", 143);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new System.Collections.Generic.KeyValuePair<String, int?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CHNANNCMNT = new System.Collections.Generic.KeyValuePair<String, int?>("CHNANNCMNT", 181);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGDAYNIGHTDISP = new System.Collections.Generic.KeyValuePair<String, int?>("TOGDAYNIGHTDISP", 182);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGCALLFWDSTT = new System.Collections.Generic.KeyValuePair<String, int?>("TOGCALLFWDSTT", 184);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGMIKEAGCONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGMIKEAGCONOFF", 185);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGVOXANNONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGVOXANNONOFF", 186);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STATUSLST = new System.Collections.Generic.KeyValuePair<String, int?>("STATUSLST", 194);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CALLLOGACC = new System.Collections.Generic.KeyValuePair<String, int?>("CALLLOGACC", 195);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CALLALERT = new System.Collections.Generic.KeyValuePair<String, int?>("CALLALERT", 196);
        /// <summary>
        /// IATOG holds 197, the same Value as PHONE further down; as with 143, a reverse lookup by
        /// number finds two names for it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> IATOG = new System.Collections.Generic.KeyValuePair<String, int?>("IATOG", 197);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BRIGHTNESS = new System.Collections.Generic.KeyValuePair<String, int?>("BRIGHTNESS", 202);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> GPSONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("GPSONOFF", 203);
        /// <summary>
        /// BTN_PRESS_FUNC_JOB_TICKETS and REMOTE_VOICE_DEKEY are the only names here with
        /// underscores. Their Key strings keep the underscores exactly, so an ordinary
        /// case-sensitive string comparison on Key must include them.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new System.Collections.Generic.KeyValuePair<String, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NOTIFICATIONS = new System.Collections.Generic.KeyValuePair<String, int?>("NOTIFICATIONS", 209);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new System.Collections.Generic.KeyValuePair<String, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> FLEXIBLERXLIST = new System.Collections.Generic.KeyValuePair<String, int?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// EMERGENCYON and EMERGENCYOFF are two separate adjacent codes, 136 and 137, rather than
        /// one code. The same holds for RADIOENABLE and RADIODISABLED at 146 and 147, while
        /// RADIOENABLEDISABLE below is a third, distinct code, 243.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> EMERGENCYON = new System.Collections.Generic.KeyValuePair<String, int?>("EMERGENCYON", 136);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> EMERGENCYOFF = new System.Collections.Generic.KeyValuePair<String, int?>("EMERGENCYOFF", 137);
        /// <summary>
        /// BLUTTHDISCTOG, declared three lines below with 177, comes just before this pair
        /// numerically. With BLUTTHHEADAUDSWCH above at 180, the codes 177 to 180 form one unbroken
        /// run.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BLUTTHCNN = new System.Collections.Generic.KeyValuePair<String, int?>("BLUTTHCNN", 178);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BLUTTHDCNN = new System.Collections.Generic.KeyValuePair<String, int?>("BLUTTHDCNN", 179);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BATTINDICATOR = new System.Collections.Generic.KeyValuePair<String, int?>("BATTINDICATOR", 192);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BLUTTHDISCTOG = new System.Collections.Generic.KeyValuePair<String, int?>("BLUTTHDISCTOG", 177);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MANDOWN = new System.Collections.Generic.KeyValuePair<String, int?>("MANDOWN", 210);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TGLSCRAMLING = new System.Collections.Generic.KeyValuePair<String, int?>("TGLSCRAMLING", 211);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGSCMBLCODE = new System.Collections.Generic.KeyValuePair<String, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// PHONE shares 197 with IATOG, so code that switches on the numeric value cannot tell
        /// these two entries apart.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PHONE = new System.Collections.Generic.KeyValuePair<String, int?>("PHONE", 197);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TXINHIBIT = new System.Collections.Generic.KeyValuePair<String, int?>("TXINHIBIT", 201);
        /// <summary>
        /// CANCEL at 217 falls numerically between REPLAYTTSMSG (216) and TOGEXTERNALAUDIO (219),
        /// although it is declared far from both.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CANCEL = new System.Collections.Generic.KeyValuePair<String, int?>("CANCEL", 217);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RINGTONESTYLE = new System.Collections.Generic.KeyValuePair<String, int?>("RINGTONESTYLE", 208);
        /// <summary>
        /// The codes 224 to 226 here fill the gap between HOMECHANNELRESET (223) and
        /// INDOORLOCATIONONOFF (227) near the top; 228 and 229 follow on the next lines.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLEWIFIONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLEWIFIONOFF", 224);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<String, int?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLEVIBRATESTRENGTH", 226);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> REKEY = new System.Collections.Generic.KeyValuePair<String, int?>("REKEY", 229);
        /// <summary>
        /// Second and last field with the OriginalReleaseVer attribute. Its code, 232, lies between
        /// TOGGLEMUTEONOFF (230), the other marked field, and WAVECHANNELLIST (233) from the top of
        /// the list.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// The codes 241 to 252 continue above VOICECONTROLACTIVATION's 240 in ascending order. No
        /// entry holds 245, so PLAYLATESTNEXTAUDIO at 246 follows CHANNELKNOB at 244.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RECENTCALLS = new System.Collections.Generic.KeyValuePair<String, int?>("RECENTCALLS", 241);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CURRENTSITEINFO = new System.Collections.Generic.KeyValuePair<String, int?>("CURRENTSITEINFO", 242);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> RADIOENABLEDISABLE = new System.Collections.Generic.KeyValuePair<String, int?>("RADIOENABLEDISABLE", 243);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> CHANNELKNOB = new System.Collections.Generic.KeyValuePair<String, int?>("CHANNELKNOB", 244);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new System.Collections.Generic.KeyValuePair<String, int?>("PLAYLATESTNEXTAUDIO", 246);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PLAYALLAUDIOS = new System.Collections.Generic.KeyValuePair<String, int?>("PLAYALLAUDIOS", 247);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<String, int?>("TIMEANDDATEANNOUNCEMENT", 248);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new System.Collections.Generic.KeyValuePair<String, int?>("TOGGLEDAYLIGHTSAVING", 249);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> AUTONETWORK = new System.Collections.Generic.KeyValuePair<String, int?>("AUTONETWORK", 250);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BROADBANDNETWORK = new System.Collections.Generic.KeyValuePair<String, int?>("BROADBANDNETWORK", 251);
        /// <summary>
        /// 252 is the highest Value before the jump to 4096. Every code up to here fits in a single
        /// unsigned byte (0 to 255), while the entries below do not.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BROADBANDPTT = new System.Collections.Generic.KeyValuePair<String, int?>("BROADBANDPTT", 252);
        /// <summary>
        /// The last five entries start at 4096 (0x1000) and count up by one to 4100, so they cannot
        /// collide with any code in the 128 to 252 range above. In this class a code c falls in
        /// this block exactly when c &gt;= 4096, as WORKTICKETING does at 4100.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BARCODESCANNING = new System.Collections.Generic.KeyValuePair<String, int?>("BARCODESCANNING", 4096);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> APPBROWSER = new System.Collections.Generic.KeyValuePair<String, int?>("APPBROWSER", 4097);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STILLIMAGECAMERA = new System.Collections.Generic.KeyValuePair<String, int?>("STILLIMAGECAMERA", 4098);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VIDEOCAMERA = new System.Collections.Generic.KeyValuePair<String, int?>("VIDEOCAMERA", 4099);
        /// <summary>
        /// The field is readonly and KeyValuePair exposes Key and Value as get-only properties, so
        /// neither this entry nor any other can be altered once the type is initialised.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> WORKTICKETING = new System.Collections.Generic.KeyValuePair<String, int?>("WORKTICKETING", 4100);

    }
}
