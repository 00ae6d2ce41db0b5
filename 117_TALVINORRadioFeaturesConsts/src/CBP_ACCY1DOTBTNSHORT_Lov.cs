/*
 * Defines a fixed set of named integer codes, each a public static readonly KeyValuePair whose Key
 * is an upper-case label string and whose Value is a nullable int. Callers read a field directly
 * and use .Key for the label or .Value for the number. The class itself offers no lookup in either
 * direction, so any map from label to number or back must be built by the code that uses it. The
 * static initializer sets every field once, in declaration order, and nothing reassigns them. The
 * values fall into two bands, 128 to 252 and 4096 to 4100, and the fields are not declared in
 * value order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// A static class can't be instantiated or inherited, so these fields are its only content.
    /// They are readonly rather than const, so they are evaluated at run time, and callers compiled
    /// against the class read the current values instead of copying the numbers into their own
    /// assemblies. KeyValuePair is a struct, so each read hands the caller its own copy of the
    /// pair.
    /// </summary>
    [Serializable]
    public static class CBP_ACCY1DOTBTNSHORT_Lov
    {
        /// <summary>
        /// In every entry the Key string is the same as the field name, so a field's label can be
        /// recovered from either. A new entry should keep that match. This first block is out of
        /// order (238, 237, 233, then 222), so nothing can rely on declaration order matching
        /// numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// Only this field and TOGGLERESPONSEINHIBITONOFF carry the OriginalReleaseVer attribute
        /// with a Version value. The attribute marks the field only and leaves its Key and Value
        /// unchanged.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
        public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
        /// <summary>
        /// This is the lowest value in the class (128). From here the codes rise mostly by one,
        /// with gaps: 139 and 142 are used by no field, and 132, 136 and 137 are declared further
        /// down.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
        public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129);
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
        public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
        /// <summary>
        /// Even the unassigned choice has a real number (135) rather than a null Value. No field in
        /// the class uses null, even though the int? type would allow it. A null check on Value
        /// therefore never matches any of these entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);
        /// <summary>
        /// 143 is also the Value of MESSAGE further down. A lookup by number can't tell the two
        /// apart and returns whichever one the caller's own search meets first, while lookups by
        /// Key stay distinct.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
        public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);
        /// <summary>
        /// The six numbered entries use the consecutive values 160 to 165, so each value is its
        /// suffix plus 159. For example, ONETCHCALL4 gives 4 + 159 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
        /// <summary>
        /// The same pattern holds with an offset of 166 across 167 to 172. For example, TGOPTBOARD6
        /// gives 6 + 166 = 172. Value 166 itself, between the two numbered runs, is used by no
        /// field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>("PERMMNTR", 176);
        /// <summary>
        /// These three numbered entries follow on as 189, 190 and 191, each being its suffix plus
        /// 188.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
        /// <summary>
        /// Here the order jumps back from 193 to 152, and later entries also fill values from the
        /// low run, such as 153, 155 and 132. Any code needing sorted values has to sort them
        /// itself.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);
        public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);
        public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK", 175);
        public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);
        /// <summary>
        /// 132 fills the gap left between 131 and 133 in the earlier block. Together with 136 and
        /// 137 below, this leaves 139 and 142 as the only numbers from 128 to 143 with no field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
        public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
        public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);
        /// <summary>
        /// This entry shares 143 with QUCKTEXT, making it one of the two value collisions in the
        /// class. Turning the two into a dictionary keyed by Value would throw on the duplicate
        /// key.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);
        public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);
        public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);
        public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);
        public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);
        /// <summary>
        /// 197 is also the Value of PHONE further down. This is the second value collision, and a
        /// mapping by number would meet the same clash here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);
        public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);
        public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);
        public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);
        /// <summary>
        /// The two emergency entries take 136 and 137, filling the gap between UNASSIGNED (135) and
        /// TGLTGHTNORMSQLCH (138) in the first run.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
        public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);
        public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);
        public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
        /// <summary>
        /// This entry shares 197 with IATOG above. Any code that turns a number back into a label
        /// has to resolve this pair in some way of its own.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
        public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
        public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
        public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        public static readonly KeyValuePair<string, int?> REKEY = new KeyValuePair<string, int?>("REKEY", 229);
        /// <summary>
        /// The second field carrying the OriginalReleaseVer attribute, with the same Version value
        /// as TOGGLEMUTEONOFF. No other field has it.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// This final run of the low band goes from 241 to 252 in order. It skips 245, which no
        /// field uses, and 252 is the highest value below the second band.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
        public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);
        public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);
        public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);
        public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);
        public static readonly KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);
        public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);
        public static readonly KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);
        /// <summary>
        /// The compiler folds 1024 * 4 into the constant 4096, so the value is fixed at build time
        /// even though the field is readonly. This starts a separate band far above the 128 to 252
        /// codes, and writing it as a base times a multiplier keeps that base visible.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BARCODESCANNING = new KeyValuePair<string, int?>("BARCODESCANNING", 1024 * 4);
        /// <summary>
        /// Each entry in this band adds a small offset to the same base: 4096 + 1 = 4097. The
        /// following entries give 4098 and 4099.
        /// </summary>
        public static readonly KeyValuePair<string, int?> APPBROWSER = new KeyValuePair<string, int?>("APPBROWSER", 1024 * 4 + 1);
        public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = new KeyValuePair<string, int?>("STILLIMAGECAMERA", 1024 * 4 + 2);
        public static readonly KeyValuePair<string, int?> VIDEOCAMERA = new KeyValuePair<string, int?>("VIDEOCAMERA", 1024 * 4 + 3);
        /// <summary>
        /// The highest value in the class is 4096 + 4 = 4100. A new entry in this band would follow
        /// the pattern with offset 5, giving 4101, as long as no other field already uses that
        /// number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WORKTICKETING = new KeyValuePair<string, int?>("WORKTICKETING", 1024 * 4 + 4);
    }
}
