/*
 * Defines a fixed catalogue of named integer codes, each exposed as a public static read-only pair
 * whose Key is the entry's text name and whose Value is a nullable int holding its number. The
 * class has no methods and holds no state beyond these fields. The type initializer sets every
 * field once, the first time the class is touched, and none of the initializers reads another
 * field, so their order does not matter. Callers read an entry's Key to get its name and Value to
 * get its number. Most numbers fall between 128 and 252, and the last five run from 4096 to 4100.
 */
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{


    /// <summary>
    /// Because the class is static it is never instantiated, and every entry is reached through the
    /// class name. KeyValuePair is a struct held in static readonly fields, so neither the Key nor
    /// the Value of any entry can be reassigned after the type initializer runs. Static readonly
    /// fields are not compile-time constants, so these entries cannot appear as switch case labels
    /// or attribute arguments. Code that branches on them has to compare the Key or Value at run
    /// time.
    /// </summary>
    [System.Serializable]
    public static class CBP_ACCYNODOTBTNSHORT_Lov
    {
        /// <summary>
        /// Every entry in the class follows this pattern, and its Key string is spelled exactly
        /// like the field name. Renaming a field without also changing the string makes the two
        /// disagree, and any lookup that matches on the Key text will no longer line up with the
        /// field. For example, KYPDLOCK.Key is "KYPDLOCK" and KYPDLOCK.Value.Value is 134. Value
        /// has the type int? but is set on every entry, so HasValue is true throughout the class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> WAVERADIOTOGGLE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("WAVERADIOTOGGLE", new System.Nullable<int>(238));
        /// <summary>
        /// Entries are not declared in numeric order. This one (237) comes right after 238 and
        /// right before 233, so code that needs the numbers sorted must sort them itself instead of
        /// relying on declaration order.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLECALLPRIORITYLEVEL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLECALLPRIORITYLEVEL", new System.Nullable<int>(237));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> WAVECHANNELLIST = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("WAVECHANNELLIST", new System.Nullable<int>(233));
        /// <summary>
        /// Here 222 comes before 223 on the next line, and 227 follows after that. The values
        /// between 221 and 228 are spread across this block and the block after TOGGLEVOX, so check
        /// both places before adding a number in that range.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> HOMECHANNELREMINDERSILENCED = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("HOMECHANNELREMINDERSILENCED", new System.Nullable<int>(222));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> HOMECHANNELRESET = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("HOMECHANNELRESET", new System.Nullable<int>(223));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> INDOORLOCATIONONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("INDOORLOCATIONONOFF", new System.Nullable<int>(227));
        /// <summary>
        /// The OriginalReleaseVer attribute with a Version string is attached to only two fields in
        /// this class, this one and TOGGLERESPONSEINHIBITONOFF. It adds metadata only and does not
        /// change the field's Key or Value.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLEMUTEONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLEMUTEONOFF", new System.Nullable<int>(230));
        /// <summary>
        /// 216, 219, 220 and 221 sit together here. 217 is defined much further down as CANCEL, and
        /// 218 is not used by any entry in this class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> REPLAYTTSMSG = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("REPLAYTTSMSG", new System.Nullable<int>(216));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGEXTERNALAUDIO = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGEXTERNALAUDIO", new System.Nullable<int>(219));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGTRILLENHANCE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGTRILLENHANCE", new System.Nullable<int>(220));
        /// <summary>
        /// CONFIRM holds 221. The related CANCEL entry holds 217 and is declared among the later
        /// entries rather than next to this one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CONFIRM = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CONFIRM", new System.Nullable<int>(221));
        /// <summary>
        /// 128 is the smallest value in the class. From here to TGLSCANONOFF the numbers run 128,
        /// 129, 130, 131. 132 is taken by TGLHILOWPWR, which is declared much later.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLBCKLGHTONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLBCKLGHTONOFF", new System.Nullable<int>(128));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLMNTRONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLMNTRONOFF", new System.Nullable<int>(129));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLRPTRTLKARD = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLRPTRTLKARD", new System.Nullable<int>(130));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLSCANONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLSCANONOFF", new System.Nullable<int>(131));
        /// <summary>
        /// 133 and 134 follow on directly. 136 and 137 belong to EMERGENCYON and EMERGENCYOFF,
        /// which appear further down, so the low range is split across several places in the file.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> NUISANCEDEL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("NUISANCEDEL", new System.Nullable<int>(133));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> KYPDLOCK = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("KYPDLOCK", new System.Nullable<int>(134));
        /// <summary>
        /// Despite its name, this entry carries a real number, 135, not a null Value. Code that
        /// checks HasValue to detect "nothing assigned" will treat it as present, and only
        /// comparing the number or the Key tells it apart from the other entries.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> UNASSIGNED = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("UNASSIGNED", new System.Nullable<int>(135));
        /// <summary>
        /// 138, 140 and 141 are used here and on the next two lines. 139 and 142 are not held by
        /// any entry in this class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLTGHTNORMSQLCH = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLTGHTNORMSQLCH", new System.Nullable<int>(138));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> REMOTE_VOICE_DEKEY = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("REMOTE_VOICE_DEKEY", new System.Nullable<int>(140));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGPRVSERVONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGPRVSERVONOFF", new System.Nullable<int>(141));
        /// <summary>
        /// 143 is also held by MESSAGE. Searching the fields for the number 143 therefore finds two
        /// entries, and only the Key distinguishes them. A reverse map from number to entry built
        /// from this class would have to decide which one to keep.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> QUCKTEXT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("QUCKTEXT", new System.Nullable<int>(143));
        /// <summary>
        /// 144 through 149 run consecutively from here to ZONESCROLL. 150 is not held by any entry.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> REMTEMNTR = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("REMTEMNTR", new System.Nullable<int>(144));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RADIOCHCK = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RADIOCHCK", new System.Nullable<int>(145));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RADIOENABLE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RADIOENABLE", new System.Nullable<int>(146));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RADIODISABLED = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RADIODISABLED", new System.Nullable<int>(147));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> UCL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("UCL", new System.Nullable<int>(148));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ZONESCROLL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ZONESCROLL", new System.Nullable<int>(149));
        /// <summary>
        /// 151 is followed in number by TOGGLEVOX (152), PHONEMANUALDIAL (153) and ZONETOGGLE
        /// (155), all declared further down. This entry and RADIOALIAS (157) leave 154 and 156
        /// unheld.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> MANUALDIALPRVTE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("MANUALDIALPRVTE", new System.Nullable<int>(151));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RADIOALIAS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RADIOALIAS", new System.Nullable<int>(157));
        /// <summary>
        /// The six numbered entries from here run 160 to 165, one number apart. So
        /// ONETCHCALL1.Value is 160 and ONETCHCALL6.Value is 165, and the suffix n maps to 159 + n.
        /// This holds only because each line is written that way, not because any code computes it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL1 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL1", new System.Nullable<int>(160));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL2 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL2", new System.Nullable<int>(161));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL3 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL3", new System.Nullable<int>(162));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL4 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL4", new System.Nullable<int>(163));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL5 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL5", new System.Nullable<int>(164));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ONETCHCALL6 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ONETCHCALL6", new System.Nullable<int>(165));
        /// <summary>
        /// This run of six also steps by one, from 167 for TGOPTBOARD1 to 172 for TGOPTBOARD6, so
        /// the suffix n maps to 166 + n. 166, between this run and the ONETCHCALL run, is not held
        /// by any entry.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD1 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD1", new System.Nullable<int>(167));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD2 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD2", new System.Nullable<int>(168));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD3 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD3", new System.Nullable<int>(169));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD4 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD4", new System.Nullable<int>(170));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD5 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD5", new System.Nullable<int>(171));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGOPTBOARD6 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGOPTBOARD6", new System.Nullable<int>(172));
        /// <summary>
        /// These three entries run 189, 190 and 191, so VIOBTN n holds 188 + n. 192 is
        /// BATTINDICATOR and 193 is the entry on the line after VIOBTN3.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> VIOBTN1 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("VIOBTN1", new System.Nullable<int>(189));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> VIOBTN2 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("VIOBTN2", new System.Nullable<int>(190));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> VIOBTN3 = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("VIOBTN3", new System.Nullable<int>(191));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGALTTONEONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGALTTONEONOFF", new System.Nullable<int>(193));
        /// <summary>
        /// 152 is declared between 193 and 173, out of numeric order with the entries around it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLEVOX = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLEVOX", new System.Nullable<int>(152));
        /// <summary>
        /// 173, 174 and 175 follow on consecutively. 177 through 180 are held by the
        /// Bluetooth-named entries further down, and 176 is not used here.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> SITELOCKONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("SITELOCKONOFF", new System.Nullable<int>(173));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ROAMONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ROAMONOFF", new System.Nullable<int>(174));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLRADIOACCSPK = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLRADIOACCSPK", new System.Nullable<int>(175));
        /// <summary>
        /// PHONECALL is 198 and PHONEEXIT is 199, but the entry named PHONE is 197. That number is
        /// also held by IATOG, so the three phone-named entries do not form one run.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PHONECALL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PHONECALL", new System.Nullable<int>(198));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PHONEMANUALDIAL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PHONEMANUALDIAL", new System.Nullable<int>(153));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLHOWLINGSUPRESSOR = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLHOWLINGSUPRESSOR", new System.Nullable<int>(206));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DISPSITEALIAS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("DISPSITEALIAS", new System.Nullable<int>(207));
        /// <summary>
        /// 132 is declared here between 207 and 155. It fills the gap left between TGLSCANONOFF
        /// (131) and NUISANCEDEL (133) near the top of the class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLHILOWPWR = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLHILOWPWR", new System.Nullable<int>(132));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> ZONETOGGLE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("ZONETOGGLE", new System.Nullable<int>(155));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PHONEEXIT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PHONEEXIT", new System.Nullable<int>(199));
        /// <summary>
        /// This number, 143, is also QUCKTEXT's. Both fields are separate structs with different
        /// Keys, so equality checks on the whole pair tell them apart, while a comparison on Value
        /// alone does not.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> MESSAGE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("MESSAGE", new System.Nullable<int>(143));
        /// <summary>
        /// 180 through 182 run consecutively. 183 is skipped, then 184 to 186 follow, and 187 and
        /// 188 are not held by any entry.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BLUTTHHEADAUDSWCH = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BLUTTHHEADAUDSWCH", new System.Nullable<int>(180));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CHNANNCMNT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CHNANNCMNT", new System.Nullable<int>(181));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGDAYNIGHTDISP = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGDAYNIGHTDISP", new System.Nullable<int>(182));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGCALLFWDSTT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGCALLFWDSTT", new System.Nullable<int>(184));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGMIKEAGCONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGMIKEAGCONOFF", new System.Nullable<int>(185));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGVOXANNONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGVOXANNONOFF", new System.Nullable<int>(186));
        /// <summary>
        /// 194 through 197 run consecutively through IATOG.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> STATUSLST = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("STATUSLST", new System.Nullable<int>(194));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CALLLOGACC = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CALLLOGACC", new System.Nullable<int>(195));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CALLALERT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CALLALERT", new System.Nullable<int>(196));
        /// <summary>
        /// 197 is also held by PHONE, declared later. Any lookup from the number 197 returns two
        /// entries, and only the Key decides between them.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> IATOG = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("IATOG", new System.Nullable<int>(197));
        /// <summary>
        /// 202 and 203 are here, 201 is TXINHIBIT further down, and 200 and 204 are not held. 209
        /// and 213 on the next lines are interleaved with 205 and 214 rather than sorted.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BRIGHTNESS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BRIGHTNESS", new System.Nullable<int>(202));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> GPSONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("GPSONOFF", new System.Nullable<int>(203));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> NOTIFICATIONS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("NOTIFICATIONS", new System.Nullable<int>(209));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLDYNAMICDISTORTIONCONTROL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLDYNAMICDISTORTIONCONTROL", new System.Nullable<int>(213));
        /// <summary>
        /// This entry holds 205. It sits between 213 and 214 in declaration order, so any code that
        /// assumes the fields are sorted by Value would misplace it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BTN_PRESS_FUNC_JOB_TICKETS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BTN_PRESS_FUNC_JOB_TICKETS", new System.Nullable<int>(205));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> FLEXIBLERXLIST = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("FLEXIBLERXLIST", new System.Nullable<int>(214));
        /// <summary>
        /// This on/off pair holds 136 and 137, which fill the gap between UNASSIGNED (135) and
        /// TGLTGHTNORMSQLCH (138).
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> EMERGENCYON = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("EMERGENCYON", new System.Nullable<int>(136));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> EMERGENCYOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("EMERGENCYOFF", new System.Nullable<int>(137));
        /// <summary>
        /// 178 and 179 form a pair here, BLUTTHDISCTOG (177) is declared a few lines below, and
        /// BLUTTHHEADAUDSWCH (180) is declared earlier. The four Bluetooth-named entries together
        /// cover 177 to 180 with no gap.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BLUTTHCNN = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BLUTTHCNN", new System.Nullable<int>(178));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BLUTTHDCNN = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BLUTTHDCNN", new System.Nullable<int>(179));
        /// <summary>
        /// 192 sits between VIOBTN3 (191) and TGALTTONEONOFF (193) in number, though it is declared
        /// far from both.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BATTINDICATOR = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BATTINDICATOR", new System.Nullable<int>(192));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BLUTTHDISCTOG = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BLUTTHDISCTOG", new System.Nullable<int>(177));
        
        /// <summary>
        /// 210, 211 and 212 run consecutively from here. Together with TGLDYNAMICDISTORTIONCONTROL
        /// (213) and FLEXIBLERXLIST (214), they make an unbroken run from 209 to 214.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> MANDOWN = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("MANDOWN", new System.Nullable<int>(210));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TGLSCRAMLING = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TGLSCRAMLING", new System.Nullable<int>(211));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGSCMBLCODE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGSCMBLCODE", new System.Nullable<int>(212));

        /// <summary>
        /// 197 repeats IATOG's number. Both fields coexist because the field names and Keys differ,
        /// but the number alone cannot identify which one is meant.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PHONE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PHONE", new System.Nullable<int>(197));
        /// <summary>
        /// 201 fills the slot just below BRIGHTNESS (202). 200 is not held by any entry in this
        /// class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TXINHIBIT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TXINHIBIT", new System.Nullable<int>(201));
        /// <summary>
        /// CANCEL (217) sits just above REPLAYTTSMSG (216). RINGTONESTYLE on the next line goes
        /// back down to 208, which completes the run from 205 to 214.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CANCEL = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CANCEL", new System.Nullable<int>(217));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RINGTONESTYLE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RINGTONESTYLE", new System.Nullable<int>(208));
        /// <summary>
        /// 224, 225 and 226 run consecutively. With INDOORLOCATIONONOFF (227) and the next entry at
        /// 228, they cover 222 to 228 without a gap when the earlier block is included.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLEWIFIONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLEWIFIONOFF", new System.Nullable<int>(224));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> WIFISTATUSANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("WIFISTATUSANNOUNCEMENT", new System.Nullable<int>(225));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLEVIBRATESTRENGTH = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLEVIBRATESTRENGTH", new System.Nullable<int>(226));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLETRANSMITINHIBITONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLETRANSMITINHIBITONOFF", new System.Nullable<int>(228));
        /// <summary>
        /// Only this field and TOGGLEMUTEONOFF carry the OriginalReleaseVer attribute. Here the
        /// number is 232, while 229 and 231 are not held by any entry.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLERESPONSEINHIBITONOFF = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLERESPONSEINHIBITONOFF", new System.Nullable<int>(232));
        /// <summary>
        /// 241 through 252 run from here to BROADBANDPTT, except 245, which no entry holds. 239 and
        /// 240, between this run and WAVERADIOTOGGLE (238), are also not held.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RECENTCALLS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RECENTCALLS", new System.Nullable<int>(241));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CURRENTSITEINFO = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CURRENTSITEINFO", new System.Nullable<int>(242));
        /// <summary>
        /// This entry has its own number, 243, separate from RADIOENABLE (146) and RADIODISABLED
        /// (147). Code matching one of those two does not match this one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> RADIOENABLEDISABLE = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("RADIOENABLEDISABLE", new System.Nullable<int>(243));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> CHANNELKNOB = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("CHANNELKNOB", new System.Nullable<int>(244));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PLAYLATESTNEXTAUDIO = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PLAYLATESTNEXTAUDIO", new System.Nullable<int>(246));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> PLAYALLAUDIOS = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("PLAYALLAUDIOS", new System.Nullable<int>(247));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TIMEANDDATEANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TIMEANDDATEANNOUNCEMENT", new System.Nullable<int>(248));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> TOGGLEDAYLIGHTSAVING = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("TOGGLEDAYLIGHTSAVING", new System.Nullable<int>(249));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> AUTONETWORK = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("AUTONETWORK", new System.Nullable<int>(250));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BROADBANDNETWORK = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BROADBANDNETWORK", new System.Nullable<int>(251));
        /// <summary>
        /// 252 is the highest value in the 128 to 252 range.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BROADBANDPTT = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BROADBANDPTT", new System.Nullable<int>(252));
        
        /// <summary>
        /// The numbering jumps here from the 128 to 252 range to 4096 (hexadecimal 0x1000). A value
        /// stored in a single byte can hold every earlier entry but not this one or the four after
        /// it.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> BARCODESCANNING = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("BARCODESCANNING", new System.Nullable<int>(4096));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> APPBROWSER = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("APPBROWSER", new System.Nullable<int>(4097));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> STILLIMAGECAMERA = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("STILLIMAGECAMERA", new System.Nullable<int>(4098));
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> VIDEOCAMERA = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("VIDEOCAMERA", new System.Nullable<int>(4099));
        /// <summary>
        /// The last five entries run 4096, 4097, 4098, 4099 and 4100 without gaps, so 4100 is the
        /// largest Value in the class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> WORKTICKETING = new System.Collections.Generic.KeyValuePair<string,System.Nullable<int>>("WORKTICKETING", new System.Nullable<int>(4100));
    }

}
