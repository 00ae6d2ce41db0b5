 /*
  * Holds a fixed table of named integer codes for CBP_ACCY2DOTBTNSHORT, with one public static
  * readonly field per entry. Each field is a KeyValuePair whose Key repeats the field name and
  * whose Value is the code. The class has no methods and no mutable state, so callers simply read
  * a field and use its Key, its Value or both. Because the fields are static readonly rather than
  * const, each value is read at run time, and assemblies that use it see a changed code without
  * being recompiled. The order of fields in the file does not follow the order of the codes and
  * carries no meaning.
  */
 using System;
 using System.Collections.Generic;
using BL.Constructor.Interface;

 namespace TALVINOR.RadioFeatures.Consts
{	
	/// <summary>
    ///  CBP_ACCY2DOTBTNSHORT
    /// </summary>
    [Serializable]	
	public static class CBP_ACCY2DOTBTNSHORT_Lov
    {		
		/// <summary>
		/// Value is declared int?, so the pair type allows a missing code, yet every field in this
		/// class supplies a number; reading Value from any of these entries never yields null.
		/// </summary>
		public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);
		/// <summary>
		/// The entries at the top are not in numeric order (238 is followed by 237 and then 233),
		/// so anything that needs the codes sorted has to sort them itself rather than rely on
		/// declaration order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);		
		public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);		
		/// <summary>
		/// HOMECHANNELREMINDERSILENCED and HOMECHANNELRESET take neighbouring codes 222 and 223,
		/// although they are declared in reverse of that order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);		
		public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);		
		public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);		

		/// <summary>
		/// Only this field and TOGGLERESPONSEINHIBITONOFF carry the OriginalReleaseVer attribute;
		/// it is metadata attached to the field and has no effect on the pair's Key or Value.
		/// </summary>
		[OriginalReleaseVer(Version="R2.7.0")]
		public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);
		/// <summary>
		/// REPLAYTTSMSG, TOGEXTERNALAUDIO, TOGTRILLENHANCE and CONFIRM use 216, 219, 220 and 221;
		/// 217 is CANCEL further down, and no field uses 218.
		/// </summary>
		public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);		
		public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = new KeyValuePair<string, int?>("TOGEXTERNALAUDIO", 219);		
		public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);		
		public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);		
		/// <summary>
		/// Together with TGLHILOWPWR (132), EMERGENCYON (136) and EMERGENCYOFF (137), which are
		/// declared further down, the entries from here through TGLTGHTNORMSQLCH fill 128 to 138
		/// with no gaps, while no field uses 139.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = new KeyValuePair<string, int?>("TGLBCKLGHTONOFF", 128);		
		public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = new KeyValuePair<string, int?>("TGLMNTRONOFF", 129);		
		public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);		
		public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);		
		public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);		
		public static readonly KeyValuePair<string, int?> KYPDLOCK = new KeyValuePair<string, int?>("KYPDLOCK", 134);		
		/// <summary>
		/// UNASSIGNED is an ordinary entry whose code is 135, not null or zero, so a check for this
		/// entry has to compare against 135 or against this field itself.
		/// </summary>
		public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);		
		public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);		
		public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);		
		public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);		
		/// <summary>
		/// QUCKTEXT uses 143, the same code as MESSAGE declared below; see that field for what the
		/// shared value means.
		/// </summary>
		public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);		
		public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);		
		public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);		
		public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);		
		public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);		
		/// <summary>
		/// UCL and ZONESCROLL take 148 and 149, and the next code in this run, MANUALDIALPRVTE,
		/// skips 150 and goes to 151.
		/// </summary>
		public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);		
		public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);		
		public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);		
		public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);		
		/// <summary>
		/// ONETCHCALL1 through ONETCHCALL6 are consecutive, so ONETCHCALLn has the code 159 + n;
		/// for example, ONETCHCALL4 is 159 + 4 = 163 and ONETCHCALL6 is 165.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);		
		public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);		
		public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);		
		public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);		
		public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);		
		public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);		
		/// <summary>
		/// TGOPTBOARDn follows the same pattern with 166 + n, which gives 167 for TGOPTBOARD1 and
		/// 172 for TGOPTBOARD6; no field uses 166 itself.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);		
		public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);		
		public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);		
		public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);		
		public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);		
		public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);		
		/// <summary>
		/// VIOBTNn is 188 + n, so VIOBTN1 to VIOBTN3 span 189 to 191, and the following code, 192,
		/// belongs to BATTINDICATOR.
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);		
		public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);		
		public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);		
		public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);		
		/// <summary>
		/// From here on, the codes jump around (152, 173, 174, 175, 198, 153), so before adding a
		/// field its code has to be checked against every entry in the class, not only its
		/// neighbours.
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
		/// TGLHILOWPWR supplies 132, which fills the hole between TGLSCANONOFF (131) and
		/// NUISANCEDEL (133) near the top.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);		
		public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);		
		public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);		
		/// <summary>
		/// MESSAGE reuses 143, the same code as QUCKTEXT, so the mapping from code back to name is
		/// not one-to-one; a Dictionary keyed by Value would throw ArgumentException on the second
		/// Add of 143.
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
		/// IATOG uses 197, which PHONE also uses further down, so looking up 197 by Value alone
		/// cannot tell these two entries apart.
		/// </summary>
		public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);		
		public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);		
		public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);		
		public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);		
		public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);		
		public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = new KeyValuePair<string, int?>("TGLDYNAMICDISTORTIONCONTROL", 213);		
		public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);		
		/// <summary>
		/// EMERGENCYON and EMERGENCYOFF sit at 136 and 137, between UNASSIGNED (135) and
		/// TGLTGHTNORMSQLCH (138).
		/// </summary>
		public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);		
		public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);		
		/// <summary>
		/// The BLUTTH entries occupy 177 to 180 (BLUTTHDISCTOG 177, BLUTTHCNN 178, BLUTTHDCNN 179,
		/// BLUTTHHEADAUDSWCH 180), even though they are declared in three separate places.
		/// </summary>
		public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);		
		public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);		
		public static readonly KeyValuePair<string, int?> BATTINDICATOR = new KeyValuePair<string, int?>("BATTINDICATOR", 192);		
		public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);		
		public static readonly KeyValuePair<string, int?> MANDOWN = new KeyValuePair<string, int?>("MANDOWN", 210);		
		public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);		
		public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);		
		/// <summary>
		/// PHONE shares 197 with IATOG, so two different Keys carry one Value here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);		
		public static readonly KeyValuePair<string, int?> TXINHIBIT = new KeyValuePair<string, int?>("TXINHIBIT", 201);		
		/// <summary>
		/// CANCEL takes 217, and RINGTONESTYLE on the next line goes back to 208, which again shows
		/// that declaration order is not numeric order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);		
		public static readonly KeyValuePair<string, int?> RINGTONESTYLE = new KeyValuePair<string, int?>("RINGTONESTYLE", 208);		
		/// <summary>
		/// TOGGLEWIFIONOFF through TOGGLETRANSMITINHIBITONOFF use 224 to 228, with
		/// INDOORLOCATIONONOFF at the top taking 227 between them.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);		
		public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);		
		public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = new KeyValuePair<string, int?>("TOGGLEVIBRATESTRENGTH", 226);		
		public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);		
		/// <summary>
		/// This is the second of the two fields tagged with OriginalReleaseVer; its code, 232, like
		/// every other value here, is set only by the initializer below.
		/// </summary>
		[OriginalReleaseVer(Version="R2.7.0")]
		public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);		
		/// <summary>
		/// Codes 241 to 252 run in order apart from a skipped 245, and they close the first range:
		/// every code before the hexadecimal entries lies between 128 and 252, so it fits in an
		/// unsigned byte.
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
		/// The last entries switch to hexadecimal and start a separate range: 0x1000 is 4096, so
		/// these five run from 4096 to 4100 and, unlike the earlier codes, need more than one byte.
		/// </summary>
		public static readonly KeyValuePair<string, int?> BARCODESCANNING = new KeyValuePair<string, int?>("BARCODESCANNING", 0x1000);
		public static readonly KeyValuePair<string, int?> APPBROWSER = new KeyValuePair<string, int?>("APPBROWSER", 0x1001);
		public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = new KeyValuePair<string, int?>("STILLIMAGECAMERA", 0x1002);
		public static readonly KeyValuePair<string, int?> VIDEOCAMERA = new KeyValuePair<string, int?>("VIDEOCAMERA", 0x1003);
		/// <summary>
		/// WORKTICKETING's 0x1004 (4100) is the largest code in the class, so the next unused value
		/// after this run is 0x1005 (4101).
		/// </summary>
		public static readonly KeyValuePair<string, int?> WORKTICKETING = new KeyValuePair<string, int?>("WORKTICKETING", 0x1004);
	}
}
