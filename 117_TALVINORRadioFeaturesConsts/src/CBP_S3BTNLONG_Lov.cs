#pragma warning disable 1591
#pragma warning disable CS1591
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// This is a constant data structure containing the list of
    /// values for the CB_____ combos on the S3BTNLNG entity.
    /// These constants represent the means that the information is
    /// made available to an external process i.e. the FCN codes.
    /// The external variables will be accessed as constants by their own code.
    ///
    /// It is used to bind the UI with the database records that are
    /// created through the constructor and this is the main link betwen
    /// the entity values and the GUI string values.
    ///
    /// This enables any number of strings to represent the same constant
    /// on the UI whilst still holding the same value on the database. It is
    /// then up to the UI as to what it represents that value as in the final
    /// application.
    /// </summary>
    [Serializable]
    public static class CBP_S3BTNLONG_Lov
    {
        /// <summary>
        /// The fields are not declared in numeric order. This first field holds 240 and the next
        /// ones hold 238, 237 and 233, while the lowest value, 128, appears further down. Code that
        /// needs the codes in ascending order must sort them itself rather than rely on the order
        /// in which they are written here.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> VOICECONTROLACTIVATION = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("VOICECONTROLACTIVATION", 240);

        /// <summary>
        /// Each field is a readonly KeyValuePair struct, so neither its Key nor its Value can be
        /// changed through it. The field itself cannot be reassigned once the static initializer
        /// has run, so every reader sees the same pair for the life of the process.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> WAVERADIOTOGGLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("WAVERADIOTOGGLE", 238);

        /// <summary>
        /// The Key string is typed out by hand and matches the field name letter for letter.
        /// Renaming the field does not change the Key, so any code that compares Keys as text must
        /// be updated by hand to stay in step with a rename.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLECALLPRIORITYLEVEL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLECALLPRIORITYLEVEL", 237);

        /// <summary>
        /// Value is declared as Nullable&lt;int&gt;, but every field in this class is given a
        /// number, so HasValue is true for each one. Reading Value.Value, or casting it to int,
        /// does not throw for any entry here.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> WAVECHANNELLIST = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("WAVECHANNELLIST", 233);

        /// <summary>
        /// HOMECHANNELREMINDERSILENCED (222) and HOMECHANNELRESET (223) hold adjacent numbers, but
        /// 221 belongs to CONFIRM, which is declared further down. How the fields are grouped in
        /// this file does not follow their numbers.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> HOMECHANNELREMINDERSILENCED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("HOMECHANNELREMINDERSILENCED", 222);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> HOMECHANNELRESET = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("HOMECHANNELRESET", 223);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> INDOORLOCATIONONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("INDOORLOCATIONONOFF", 227);

        /// <summary>
        /// This field and TOGGLERESPONSEINHIBITONOFF are the only two in the class that carry the
        /// OriginalReleaseVer attribute. The attribute is metadata on the field only and does not
        /// alter the Key or Value stored in it.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLEMUTEONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLEMUTEONOFF", 230);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> REPLAYTTSMSG = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("REPLAYTTSMSG", 216);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGEXTERNALAUDIO = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGEXTERNALAUDIO", 219);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGTRILLENHANCE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGTRILLENHANCE", 220);

        /// <summary>
        /// CONFIRM holds 221 and CANCEL holds 217, so the two are separate codes that are not
        /// adjacent. Code that tells them apart must use these exact numbers or Keys.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CONFIRM = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CONFIRM", 221);

        /// <summary>
        /// TGLBCKLGHTONOFF holds 128, the smallest value in the class. Every value from here up to
        /// BROADBANDPTT's 252 fits in one unsigned byte, while the block starting at
        /// BARCODESCANNING (4096) does not.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLBCKLGHTONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLBCKLGHTONOFF", 128);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLMNTRONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLMNTRONOFF", 129);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLRPTRTLKARD = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLRPTRTLKARD", 130);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLSCANONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLSCANONOFF", 131);

        /// <summary>
        /// NUISANCEDEL holds 133. The value just below it, 132, belongs to TGLHILOWPWR, which is
        /// declared much later, so neighbouring numbers can sit far apart in this file.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NUISANCEDEL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NUISANCEDEL", 133);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> KYPDLOCK = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("KYPDLOCK", 134);

        /// <summary>
        /// UNASSIGNED carries an ordinary number, 135, like every other entry. No entry here uses a
        /// null Value, so code that treats a null Value as the empty choice will not meet that case
        /// among these fields.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> UNASSIGNED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("UNASSIGNED", 135);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLTGHTNORMSQLCH = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLTGHTNORMSQLCH", 138);

        /// <summary>
        /// REMOTE_VOICE_DEKEY is one of only three Keys in the class that contain underscores, the
        /// others being the two BTN_PRESS_FUNC entries. Text comparisons against Keys must include
        /// the underscores exactly.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> REMOTE_VOICE_DEKEY = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("REMOTE_VOICE_DEKEY", 140);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGPRVSERVONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGPRVSERVONOFF", 141);

        /// <summary>
        /// QUCKTEXT and MESSAGE both hold 143. Comparing the two pairs with Equals gives false
        /// because their Keys differ, but comparing only their Values gives true. A lookup from the
        /// number 143 back to a Key therefore has two matches, and the result depends on which one
        /// the caller finds first.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> QUCKTEXT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("QUCKTEXT", 143);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> REMTEMNTR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("REMTEMNTR", 144);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RADIOCHCK = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RADIOCHCK", 145);

        /// <summary>
        /// RADIOENABLE (146) and RADIODISABLED (147) are two separate codes. RADIOENABLEDISABLE,
        /// declared near the end, has its own value, 243, so none of the three can stand in for
        /// another.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RADIOENABLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RADIOENABLE", 146);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RADIODISABLED = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RADIODISABLED", 147);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> UCL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("UCL", 148);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ZONESCROLL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ZONESCROLL", 149);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> MANUALDIALPRVTE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("MANUALDIALPRVTE", 151);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RADIOALIAS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RADIOALIAS", 157);

        /// <summary>
        /// ONETCHCALL1 through ONETCHCALL6 take the consecutive values 160 to 165, so the n-th one
        /// holds 159 + n. For example, ONETCHCALL4 is 159 + 4 = 163. No field here uses 166.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL1 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL1", 160);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL2 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL2", 161);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL3 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL3", 162);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL4 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL4", 163);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL5 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL5", 164);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ONETCHCALL6 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ONETCHCALL6", 165);

        /// <summary>
        /// TGOPTBOARD1 through TGOPTBOARD6 take the consecutive values 167 to 172, so the n-th one
        /// holds 166 + n; TGOPTBOARD6 is 166 + 6 = 172. SITELOCKONOFF, declared later, holds the
        /// next number, 173.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD1 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD1", 167);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD2 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD2", 168);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD3 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD3", 169);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD4 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD4", 170);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD5 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD5", 171);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGOPTBOARD6 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGOPTBOARD6", 172);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLRADIOACCSPK = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLRADIOACCSPK", 175);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PERMMNTR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PERMMNTR", 176);

        /// <summary>
        /// VIOBTN1 to VIOBTN3 run from 189 to 191, so the n-th holds 188 + n. The numbers right
        /// after them, 192 and 193, belong to BATTINDICATOR and TGALTTONEONOFF, which are declared
        /// elsewhere in the class.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> VIOBTN1 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("VIOBTN1", 189);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> VIOBTN2 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("VIOBTN2", 190);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> VIOBTN3 = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("VIOBTN3", 191);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGALTTONEONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGALTTONEONOFF", 193);

        /// <summary>
        /// TOGGLEVOX holds 152 even though it is declared among fields in the 170s and 190s. Its
        /// numeric neighbours are MANUALDIALPRVTE (151) and PHONEMANUALDIAL (153).
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLEVOX = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLEVOX", 152);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SITELOCKONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SITELOCKONOFF", 173);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ROAMONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ROAMONOFF", 174);

        /// <summary>
        /// PHONECALL holds 198 and PHONEEXIT holds 199. These two are distinct from PHONE, which
        /// holds 197, the value IATOG also uses.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PHONECALL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PHONECALL", 198);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PHONEMANUALDIAL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PHONEMANUALDIAL", 153);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLHOWLINGSUPRESSOR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLHOWLINGSUPRESSOR", 206);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> DISPSITEALIAS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("DISPSITEALIAS", 207);

        /// <summary>
        /// TGLHILOWPWR holds 132, between TGLSCANONOFF (131) and NUISANCEDEL (133), although it is
        /// declared far below both of them.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLHILOWPWR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLHILOWPWR", 132);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> ZONETOGGLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("ZONETOGGLE", 155);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PHONEEXIT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PHONEEXIT", 199);

        /// <summary>
        /// MESSAGE reuses 143 from QUCKTEXT, so two Keys map to one stored number. Turning a stored
        /// 143 back into text needs a rule for choosing between MESSAGE and QUCKTEXT, and this
        /// class does not supply one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> MESSAGE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("MESSAGE", 143);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BLUTTHHEADAUDSWCH = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BLUTTHHEADAUDSWCH", 180);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CHNANNCMNT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CHNANNCMNT", 181);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGDAYNIGHTDISP = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGDAYNIGHTDISP", 182);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGCALLFWDSTT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGCALLFWDSTT", 184);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGMIKEAGCONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGMIKEAGCONOFF", 185);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGVOXANNONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGVOXANNONOFF", 186);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> STATUSLST = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("STATUSLST", 194);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLLOGACC = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLLOGACC", 195);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CALLALERT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CALLALERT", 196);

        /// <summary>
        /// IATOG holds 197, the same Value as PHONE, so a lookup by the number 197 returns two
        /// candidates. Equals on the two pairs is still false because their Keys differ.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> IATOG = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("IATOG", 197);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BRIGHTNESS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BRIGHTNESS", 202);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> GPSONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("GPSONOFF", 203);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> NOTIFICATIONS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("NOTIFICATIONS", 209);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLDYNAMICDISTORTIONCONTROL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLDYNAMICDISTORTIONCONTROL", 213);

        /// <summary>
        /// BTN_PRESS_FUNC_JOB_TICKETS holds 205, one above BTN_PRESS_FUNC_ACTION_LIST (204). The
        /// two share a Key prefix but are declared far apart.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BTN_PRESS_FUNC_JOB_TICKETS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BTN_PRESS_FUNC_JOB_TICKETS", 205);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> FLEXIBLERXLIST = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("FLEXIBLERXLIST", 214);

        /// <summary>
        /// EMERGENCYON (136) and EMERGENCYOFF (137) are two separate entries with adjacent numbers.
        /// Code that checks either state must test the matching Value or Key rather than one shared
        /// code.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> EMERGENCYON = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("EMERGENCYON", 136);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> EMERGENCYOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("EMERGENCYOFF", 137);

        /// <summary>
        /// BLUTTHDISCTOG (177), BLUTTHCNN (178), BLUTTHDCNN (179) and BLUTTHHEADAUDSWCH (180) form
        /// a consecutive run of values, even though they are declared in a different order in this
        /// file.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BLUTTHCNN = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BLUTTHCNN", 178);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BLUTTHDCNN = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BLUTTHDCNN", 179);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BATTINDICATOR = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BATTINDICATOR", 192);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BLUTTHDISCTOG = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BLUTTHDISCTOG", 177);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> MANDOWN = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("MANDOWN", 210);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TGLSCRAMLING = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TGLSCRAMLING", 211);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGSCMBLCODE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGSCMBLCODE", 212);

        /// <summary>
        /// PHONE holds 197, shared with IATOG. It is not the same entry as PHONECALL (198), so code
        /// that matches by Value must not assume a Key name points to a unique number.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PHONE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PHONE", 197);

        /// <summary>
        /// TXINHIBIT holds 201, while TOGGLETRANSMITINHIBITONOFF further down holds 228. They are
        /// separate codes, and matching one does not match the other.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TXINHIBIT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TXINHIBIT", 201);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CANCEL = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CANCEL", 217);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RINGTONESTYLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RINGTONESTYLE", 208);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLEWIFIONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLEWIFIONOFF", 224);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> WIFISTATUSANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("WIFISTATUSANNOUNCEMENT", 225);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLEVIBRATESTRENGTH = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLEVIBRATESTRENGTH", 226);

        /// <summary>
        /// TOGGLETRANSMITINHIBITONOFF (228) and REKEY (229) continue the run that starts with
        /// TOGGLEWIFIONOFF at 224. The next number in that run, 230, is TOGGLEMUTEONOFF, declared
        /// near the top.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLETRANSMITINHIBITONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLETRANSMITINHIBITONOFF", 228);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> REKEY = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("REKEY", 229);

        /// <summary>
        /// Like TOGGLEMUTEONOFF, this field carries the OriginalReleaseVer attribute, and it holds
        /// 232. It is a distinct code from TOGGLETRANSMITINHIBITONOFF (228), despite the similar
        /// name.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLERESPONSEINHIBITONOFF = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLERESPONSEINHIBITONOFF", 232);

        /// <summary>
        /// RECENTCALLS starts a run of consecutive values, 241 to 245, that is broken by
        /// BTN_PRESS_FUNC_ACTION_LIST (204) and then resumes at PLAYLATESTNEXTAUDIO with 246.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RECENTCALLS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RECENTCALLS", 241);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CURRENTSITEINFO = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CURRENTSITEINFO", 242);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> RADIOENABLEDISABLE = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("RADIOENABLEDISABLE", 243);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> CHANNELKNOB = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("CHANNELKNOB", 244);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> KEYBOARDWEDGEBARCODESCAN = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("KEYBOARDWEDGEBARCODESCAN", 245);

        /// <summary>
        /// BTN_PRESS_FUNC_ACTION_LIST holds 204, far below the entries around it. It sits between
        /// BRIGHTNESS-era codes such as GPSONOFF (203) and BTN_PRESS_FUNC_JOB_TICKETS (205).
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BTN_PRESS_FUNC_ACTION_LIST = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BTN_PRESS_FUNC_ACTION_LIST", 204);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PLAYLATESTNEXTAUDIO = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PLAYLATESTNEXTAUDIO", 246);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> PLAYALLAUDIOS = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("PLAYALLAUDIOS", 247);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TIMEANDDATEANNOUNCEMENT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TIMEANDDATEANNOUNCEMENT", 248);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> TOGGLEDAYLIGHTSAVING = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("TOGGLEDAYLIGHTSAVING", 249);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> AUTONETWORK = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("AUTONETWORK", 250);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BROADBANDNETWORK = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BROADBANDNETWORK", 251);

        /// <summary>
        /// BROADBANDPTT holds 252, the highest value below the separate block that begins at 4096.
        /// Every code up to and including this one fits in a single unsigned byte.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BROADBANDPTT = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BROADBANDPTT", 252);

        /// <summary>
        /// BARCODESCANNING starts a block of larger codes, from 4096 to 4100, that lies well above
        /// every other value in the class. These values exceed 255, so any storage narrower than 16
        /// bits cannot hold them.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> BARCODESCANNING = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("BARCODESCANNING", 4096);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> APPBROWSER = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("APPBROWSER", 4097);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> STILLIMAGECAMERA = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("STILLIMAGECAMERA", 4098);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> VIDEOCAMERA = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("VIDEOCAMERA", 4099);

        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> WORKTICKETING = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("WORKTICKETING", 4100);

        /// <summary>
        /// SENDTOANDROIDAPPLICATION holds 4106, the largest value in the class. No field here uses
        /// 4101 to 4105, so adding another code in this block must check the existing numbers to
        /// avoid reusing one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, Nullable<int>> SENDTOANDROIDAPPLICATION = new System.Collections.Generic.KeyValuePair<string, Nullable<int>>("SENDTOANDROIDAPPLICATION", 4106);
    }
}
#pragma warning restore CS1591

#pragma warning restore 1591
