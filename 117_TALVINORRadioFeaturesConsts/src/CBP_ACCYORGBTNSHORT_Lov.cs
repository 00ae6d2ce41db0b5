/*
 * Holds a fixed list of named integer codes. Each code is stored as a KeyValuePair whose string
 * key repeats the field name and whose nullable int value is the code. Nothing is computed:
 * callers read a field and take its Key, its Value or both. The fields are not in numeric order
 * and the numbers leave gaps. Two codes appear under two names each, so code that maps a number
 * back to a name must allow for that.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// A static class cannot be instantiated, so this class is only a container for its static
	/// readonly fields; it has no methods.
	/// </summary>
	[Serializable]
	public static class CBP_ACCYORGBTNSHORT_Lov
	{
		/// <summary>
		/// Every entry follows the same pattern: the Key string is spelled exactly like the field
		/// name and the Value is a non-null int. Here WAVERADIOTOGGLE.Key is "WAVERADIOTOGGLE" and
		/// WAVERADIOTOGGLE.Value is 238, so Value.HasValue is true and Value.Value returns 238.
		/// </summary>
		public readonly static KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
		public readonly static KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);
		/// <summary>
		/// The key is a string literal, not built with nameof, so renaming a field leaves its Key
		/// unchanged. A caller matching on the string keeps seeing the old spelling until the
		/// literal is edited as well.
		/// </summary>
		public readonly static KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);
		public readonly static KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);
		public readonly static KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);
		public readonly static KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);
        /// <summary>
        /// The OriginalReleaseVer attribute sits only on this field and on
        /// TOGGLERESPONSEINHIBITONOFF, so code that reads the attribute through reflection finds it
        /// on these two fields and no others.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public readonly static KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
        /// <summary>
        /// Declaration order is not numeric: 216 follows 230 here, and 128 comes a few lines later.
        /// A caller that needs sorted codes has to sort the values itself rather than rely on the
        /// order in which reflection returns the fields.
        /// </summary>
        public readonly static KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);
		public readonly static KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);
		public readonly static KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);
		public readonly static KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);
		/// <summary>
		/// The run from 128 through 138 gives consecutive codes to neighbouring fields, with two
		/// exceptions: 137 is declared much further down as EMERGENCYOFF, and 139 belongs to no
		/// field.
		/// </summary>
		public readonly static KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);
		public readonly static KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129);
		public readonly static KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);
		public readonly static KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);
		public readonly static KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);
		public readonly static KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);
		public readonly static KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);
		/// <summary>
		/// UNASSIGNED is an ordinary entry with code 135, not a null Value; no field in this class
		/// has a null Value even though the type allows one.
		/// </summary>
		public readonly static KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
		public readonly static KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);
		public readonly static KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);
		/// <summary>
		/// This key and BTN_PRESS_FUNC_JOB_TICKETS are the only ones containing underscores. A
		/// caller comparing keys ordinally must match the underscores and the upper case exactly.
		/// </summary>
		public readonly static KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);
		public readonly static KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);
		/// <summary>
		/// QUCKTEXT and MESSAGE both carry 143, so a reverse lookup from 143 to a name has two
		/// candidates. Building a Dictionary keyed by these values with Add would throw
		/// ArgumentException on the second 143.
		/// </summary>
		public readonly static KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);
		public readonly static KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);
		public readonly static KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);
		public readonly static KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);
		public readonly static KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);
		public readonly static KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);
		public readonly static KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);
		public readonly static KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);
		/// <summary>
		/// The six ONETCHCALL entries take 160 to 165 in suffix order, so each code is the suffix
		/// plus 159; for example, ONETCHCALL3 maps to 162.
		/// </summary>
		public readonly static KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);
		public readonly static KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);
		public readonly static KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);
		public readonly static KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);
		public readonly static KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);
		public readonly static KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);
		/// <summary>
		/// TGOPTBOARD1 to TGOPTBOARD6 likewise run from 167 to 172, each code being the suffix plus
		/// 166; 166 itself has no field.
		/// </summary>
		public readonly static KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);
		public readonly static KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);
		public readonly static KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);
		public readonly static KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);
		public readonly static KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);
		public readonly static KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);
		/// <summary>
		/// VIOBTN1 to VIOBTN3 occupy 189 to 191. BATTINDICATOR, declared later, takes 192, which
		/// leaves the numbers contiguous up to TGALTTONEONOFF at 193.
		/// </summary>
		public readonly static KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);
		public readonly static KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);
		public readonly static KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);
		public readonly static KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);
		/// <summary>
		/// TOGGLEVOX uses 152, between MANUALDIALPRVTE at 151 and PHONEMANUALDIAL at 153, although
		/// both of those are declared elsewhere in the list.
		/// </summary>
		public readonly static KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);
		public readonly static KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);
		public readonly static KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);
		/// <summary>
		/// EMERGENCYOFF at 137 sits numerically between EMERGENCYON at 136 and TGLTGHTNORMSQLCH at
		/// 138, even though it is declared far from both.
		/// </summary>
		public readonly static KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);
		public readonly static KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);
		public readonly static KeyValuePair<string, int?> TGLRADIOACCSPK = new KeyValuePair<string, int?>("TGLRADIOACCSPK", 175);
		public readonly static KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);
		public readonly static KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);
		public readonly static KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);
		public readonly static KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);
		public readonly static KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);
		public readonly static KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);
		/// <summary>
		/// KeyValuePair equality compares both Key and Value, so MESSAGE.Equals(QUCKTEXT) is false
		/// even though both Values are 143. Comparing only .Value treats the two as the same code.
		/// </summary>
		public readonly static KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);
		public readonly static KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);
		public readonly static KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);
		public readonly static KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);
		public readonly static KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);
		public readonly static KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);
		public readonly static KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);
		public readonly static KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);
		public readonly static KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);
		public readonly static KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);
		/// <summary>
		/// IATOG and PHONE both carry 197. A lookup from the number gives whichever name the
		/// caller's search meets first; in declaration order that is IATOG.
		/// </summary>
		public readonly static KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);
		public readonly static KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);
		public readonly static KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);
		public readonly static KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);
		public readonly static KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);
		/// <summary>
		/// Reading a static readonly struct field yields a copy of the pair, and KeyValuePair has
		/// no setters, so a caller cannot change Key or Value through the copy it receives.
		/// </summary>
		public readonly static KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);
		public readonly static KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);
		public readonly static KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);
		public readonly static KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);
		public readonly static KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);
		public readonly static KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);
		public readonly static KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);
		public readonly static KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);
		public readonly static KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);
		/// <summary>
		/// PHONE repeats 197 from IATOG. The similarly named PHONECALL and PHONEEXIT hold 198 and
		/// 199 instead.
		/// </summary>
		public readonly static KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);
		public readonly static KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);
		/// <summary>
		/// CANCEL takes 217, one above REPLAYTTSMSG at 216. No field uses 218, and 219 to 221 are
		/// declared near the top of the list.
		/// </summary>
		public readonly static KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);
		public readonly static KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);
		/// <summary>
		/// This entry and the next two fill 224 to 226, directly after HOMECHANNELRESET at 223 and
		/// before INDOORLOCATIONONOFF at 227, although those two are declared near the top.
		/// </summary>
		public readonly static KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);
		public readonly static KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
		public readonly static KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);
		public readonly static KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);
        /// <summary>
        /// Its code 232 lies in the span from 228 to 233, where no field uses 229 or 231.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public readonly static KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        /// <summary>
        /// The final block climbs from 241 to 252 in declaration order and skips 245. No field uses
        /// 239 or 240, and 252 is the highest code in the class.
        /// </summary>
        public readonly static KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);
		public readonly static KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);
		public readonly static KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);
		public readonly static KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
		public readonly static KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = new KeyValuePair<string, int?>("PLAYLATESTNEXTAUDIO", 246);
		public readonly static KeyValuePair<string, int?> PLAYALLAUDIOS = new KeyValuePair<string, int?>("PLAYALLAUDIOS", 247);
		public readonly static KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = new KeyValuePair<string, int?>("TIMEANDDATEANNOUNCEMENT", 248);
		public readonly static KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = new KeyValuePair<string, int?>("TOGGLEDAYLIGHTSAVING", 249);
		public readonly static KeyValuePair<string, int?> AUTONETWORK = new KeyValuePair<string, int?>("AUTONETWORK", 250);
		public readonly static KeyValuePair<string, int?> BROADBANDNETWORK = new KeyValuePair<string, int?>("BROADBANDNETWORK", 251);
		/// <summary>
		/// No check runs over these values when a field is added, so a new number can repeat an
		/// existing one, as 143 and 197 already do.
		/// </summary>
		public readonly static KeyValuePair<string, int?> BROADBANDPTT = new KeyValuePair<string, int?>("BROADBANDPTT", 252);
	}
}
