using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using BL.Constructor.Interface;
namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// Lov with primary key CBM_P1BTNLONG_Lov.
	/// </summary>
	[Serializable]
	public static class CBM_P1BTNLONG_Lov
	{
		/// <summary>
		/// Original code: 240.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> VOICECONTROLACTIVATION = new KeyValuePair<string, Int32?>("VOICECONTROLACTIVATION", 240);

		/// <summary>
		/// Original code: 238.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> WAVERADIOTOGGLE = new KeyValuePair<string, Int32?>("WAVERADIOTOGGLE", 238);

		/// <summary>
		/// Original code: 237.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, Int32?>("TOGGLECALLPRIORITYLEVEL", 237);

		/// <summary>
		/// Original code: 233.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> WAVECHANNELLIST = new KeyValuePair<string, Int32?>("WAVECHANNELLIST", 233);

		/// <summary>
		/// Original code: 222.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, Int32?>("HOMECHANNELREMINDERSILENCED", 222);

		/// <summary>
		/// Original code: 223.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> HOMECHANNELRESET = new KeyValuePair<string, Int32?>("HOMECHANNELRESET", 223);

		/// <summary>
		/// Original code: 227.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> INDOORLOCATIONONOFF = new KeyValuePair<string, Int32?>("INDOORLOCATIONONOFF", 227);

		/// <summary>
		/// Original code: 230.
		/// </summary>
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, Int32?> TOGGLEMUTEONOFF = new KeyValuePair<string, Int32?>("TOGGLEMUTEONOFF", 230);

		/// <summary>
		/// Original code: 216.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> REPLAYTTSMSG = new KeyValuePair<string, Int32?>("REPLAYTTSMSG", 216);

		/// <summary>
		/// Original code: 220.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGTRILLENHANCE = new KeyValuePair<string, Int32?>("TOGTRILLENHANCE", 220);

		/// <summary>
		/// Original code: 221.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CONFIRM = new KeyValuePair<string, Int32?>("CONFIRM", 221);

		/// <summary>
		/// Original code: 130.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLRPTRTLKARD = new KeyValuePair<string, Int32?>("TGLRPTRTLKARD", 130);

		/// <summary>
		/// Original code: 131.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLSCANONOFF = new KeyValuePair<string, Int32?>("TGLSCANONOFF", 131);

		/// <summary>
		/// Original code: 132.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLHILOWPWR = new KeyValuePair<string, Int32?>("TGLHILOWPWR", 132);

		/// <summary>
		/// Original code: 133.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> NUISANCEDEL = new KeyValuePair<string, Int32?>("NUISANCEDEL", 133);

		/// <summary>
		/// Original code: 135.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> UNASSIGNED = new KeyValuePair<string, Int32?>("UNASSIGNED", 135);

		/// <summary>
		/// Original code: 137.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> EMERGENCYOFF = new KeyValuePair<string, Int32?>("EMERGENCYOFF", 137);

		/// <summary>
		/// Original code: 138.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLTGHTNORMSQLCH = new KeyValuePair<string, Int32?>("TGLTGHTNORMSQLCH", 138);

		/// <summary>
		/// Original code: 140.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, Int32?>("REMOTE_VOICE_DEKEY", 140);

		/// <summary>
		/// Original code: 141.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGPRVSERVONOFF = new KeyValuePair<string, Int32?>("TGPRVSERVONOFF", 141);

		/// <summary>
		/// Original code: 143.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> QUCKTEXT = new KeyValuePair<string, Int32?>("QUCKTEXT", 143);

		/// <summary>
		/// Original code: 144.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> REMTEMNTR = new KeyValuePair<string, Int32?>("REMTEMNTR", 144);

		/// <summary>
		/// Original code: 145.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RADIOCHCK = new KeyValuePair<string, Int32?>("RADIOCHCK", 145);

		/// <summary>
		/// Original code: 146.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RADIOENABLE = new KeyValuePair<string, Int32?>("RADIOENABLE", 146);

		/// <summary>
		/// Original code: 147.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RADIODISABLED = new KeyValuePair<string, Int32?>("RADIODISABLED", 147);

		/// <summary>
		/// Original code: 148.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> UCL = new KeyValuePair<string, Int32?>("UCL", 148);

		/// <summary>
		/// Original code: 149.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ZONESCROLL = new KeyValuePair<string, Int32?>("ZONESCROLL", 149);

		/// <summary>
		/// Original code: 151.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> MANUALDIALPRVTE = new KeyValuePair<string, Int32?>("MANUALDIALPRVTE", 151);

		/// <summary>
		/// Original code: 156.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> HRNLGTTGL = new KeyValuePair<string, Int32?>("HRNLGTTGL", 156);

		/// <summary>
		/// Original code: 160.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL1 = new KeyValuePair<string, Int32?>("ONETCHCALL1", 160);

		/// <summary>
		/// Original code: 161.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL2 = new KeyValuePair<string, Int32?>("ONETCHCALL2", 161);

		/// <summary>
		/// Original code: 162.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL3 = new KeyValuePair<string, Int32?>("ONETCHCALL3", 162);

		/// <summary>
		/// Original code: 163.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL4 = new KeyValuePair<string, Int32?>("ONETCHCALL4", 163);

		/// <summary>
		/// Original code: 164.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL5 = new KeyValuePair<string, Int32?>("ONETCHCALL5", 164);

		/// <summary>
		/// Original code: 165.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ONETCHCALL6 = new KeyValuePair<string, Int32?>("ONETCHCALL6", 165);

		/// <summary>
		/// Original code: 166.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BACKLIGHT = new KeyValuePair<string, Int32?>("BACKLIGHT", 166);

		/// <summary>
		/// Original code: 167.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD1 = new KeyValuePair<string, Int32?>("TGOPTBOARD1", 167);

		/// <summary>
		/// Original code: 168.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD2 = new KeyValuePair<string, Int32?>("TGOPTBOARD2", 168);

		/// <summary>
		/// Original code: 169.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD3 = new KeyValuePair<string, Int32?>("TGOPTBOARD3", 169);

		/// <summary>
		/// Original code: 170.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD4 = new KeyValuePair<string, Int32?>("TGOPTBOARD4", 170);

		/// <summary>
		/// Original code: 171.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD5 = new KeyValuePair<string, Int32?>("TGOPTBOARD5", 171);

		/// <summary>
		/// Original code: 172.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGOPTBOARD6 = new KeyValuePair<string, Int32?>("TGOPTBOARD6", 172);

		/// <summary>
		/// Original code: 176.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> PERMMNTR = new KeyValuePair<string, Int32?>("PERMMNTR", 176);

		/// <summary>
		/// Original code: 187.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLINTRNLPAONOFF = new KeyValuePair<string, Int32?>("TGLINTRNLPAONOFF", 187);

		/// <summary>
		/// Original code: 188.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLEXTNLPAONONFF = new KeyValuePair<string, Int32?>("TGLEXTNLPAONONFF", 188);

		/// <summary>
		/// Original code: 189.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> VIOBTN1 = new KeyValuePair<string, Int32?>("VIOBTN1", 189);

		/// <summary>
		/// Original code: 190.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> VIOBTN2 = new KeyValuePair<string, Int32?>("VIOBTN2", 190);

		/// <summary>
		/// Original code: 191.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> VIOBTN3 = new KeyValuePair<string, Int32?>("VIOBTN3", 191);

		/// <summary>
		/// Original code: 193.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGALTTONEONOFF = new KeyValuePair<string, Int32?>("TGALTTONEONOFF", 193);

		/// <summary>
		/// Original code: 152.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGGLEVOX = new KeyValuePair<string, Int32?>("TOGGLEVOX", 152);

		/// <summary>
		/// Original code: 173.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> SITELOCKONOFF = new KeyValuePair<string, Int32?>("SITELOCKONOFF", 173);

		/// <summary>
		/// Original code: 174.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ROAMONOFF = new KeyValuePair<string, Int32?>("ROAMONOFF", 174);

		/// <summary>
		/// Original code: 136.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> EMERGENCYON = new KeyValuePair<string, Int32?>("EMERGENCYON", 136);

		/// <summary>
		/// Original code: 157.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RADIOALIAS = new KeyValuePair<string, Int32?>("RADIOALIAS", 157);

		/// <summary>
		/// Original code: 198.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> PHONECALL = new KeyValuePair<string, Int32?>("PHONECALL", 198);

		/// <summary>
		/// Original code: 153.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> PHONEMANUALDIAL = new KeyValuePair<string, Int32?>("PHONEMANUALDIAL", 153);

		/// <summary>
		/// Original code: 207.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> DISPSITEALIAS = new KeyValuePair<string, Int32?>("DISPSITEALIAS", 207);

		/// <summary>
		/// Original code: 206.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, Int32?>("TGLHOWLINGSUPRESSOR", 206);

		/// <summary>
		/// Original code: 155.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> ZONETOGGLE = new KeyValuePair<string, Int32?>("ZONETOGGLE", 155);

		/// <summary>
		/// Original code: 199.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> PHONEEXIT = new KeyValuePair<string, Int32?>("PHONEEXIT", 199);

		/// <summary>
		/// Original code: 143.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> MESSAGE = new KeyValuePair<string, Int32?>("MESSAGE", 143);

		/// <summary>
		/// Original code: 180.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, Int32?>("BLUTTHHEADAUDSWCH", 180);

		/// <summary>
		/// Original code: 181.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CHNANNCMNT = new KeyValuePair<string, Int32?>("CHNANNCMNT", 181);

		/// <summary>
		/// Original code: 182.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGDAYNIGHTDISP = new KeyValuePair<string, Int32?>("TOGDAYNIGHTDISP", 182);

		/// <summary>
		/// Original code: 184.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGCALLFWDSTT = new KeyValuePair<string, Int32?>("TOGCALLFWDSTT", 184);

		/// <summary>
		/// Original code: 185.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGMIKEAGCONOFF = new KeyValuePair<string, Int32?>("TOGMIKEAGCONOFF", 185);

		/// <summary>
		/// Original code: 186.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGVOXANNONOFF = new KeyValuePair<string, Int32?>("TOGVOXANNONOFF", 186);

		/// <summary>
		/// Original code: 187.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGINTPAONOFF = new KeyValuePair<string, Int32?>("TOGINTPAONOFF", 187);

		/// <summary>
		/// Original code: 188.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGEXTPAONOFF = new KeyValuePair<string, Int32?>("TOGEXTPAONOFF", 188);

		/// <summary>
		/// Original code: 194.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> STATUSLST = new KeyValuePair<string, Int32?>("STATUSLST", 194);

		/// <summary>
		/// Original code: 195.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CALLLOGACC = new KeyValuePair<string, Int32?>("CALLLOGACC", 195);

		/// <summary>
		/// Original code: 196.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CALLALERT = new KeyValuePair<string, Int32?>("CALLALERT", 196);

		/// <summary>
		/// Original code: 197.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> IATOG = new KeyValuePair<string, Int32?>("IATOG", 197);

		/// <summary>
		/// Original code: 200.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CHANNELUP = new KeyValuePair<string, Int32?>("CHANNELUP", 200);

		/// <summary>
		/// Original code: 201.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CHANNELDOWN = new KeyValuePair<string, Int32?>("CHANNELDOWN", 201);

		/// <summary>
		/// Original code: 202.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BRIGHTNESS = new KeyValuePair<string, Int32?>("BRIGHTNESS", 202);

		/// <summary>
		/// Original code: 203.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> GPSONOFF = new KeyValuePair<string, Int32?>("GPSONOFF", 203);

		/// <summary>
		/// Original code: 205.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, Int32?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);

		/// <summary>
		/// Original code: 209.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> NOTIFICATIONS = new KeyValuePair<string, Int32?>("NOTIFICATIONS", 209);

		/// <summary>
		/// Original code: 214.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> FLEXIBLERXLIST = new KeyValuePair<string, Int32?>("FLEXIBLERXLIST", 214);

		/// <summary>
		/// Original code: 178.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BLUTTHCNN = new KeyValuePair<string, Int32?>("BLUTTHCNN", 178);

		/// <summary>
		/// Original code: 179.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BLUTTHDCNN = new KeyValuePair<string, Int32?>("BLUTTHDCNN", 179);

		/// <summary>
		/// Original code: 177.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> BLUTTHDISCTOG = new KeyValuePair<string, Int32?>("BLUTTHDISCTOG", 177);

		/// <summary>
		/// Original code: 211.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TGLSCRAMLING = new KeyValuePair<string, Int32?>("TGLSCRAMLING", 211);

		/// <summary>
		/// Original code: 212.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGSCMBLCODE = new KeyValuePair<string, Int32?>("TOGSCMBLCODE", 212);

		/// <summary>
		/// Original code: 197.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> PHONE = new KeyValuePair<string, Int32?>("PHONE", 197);

		/// <summary>
		/// Original code: 217.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CANCEL = new KeyValuePair<string, Int32?>("CANCEL", 217);

		/// <summary>
		/// Original code: 224.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGGLEWIFIONOFF = new KeyValuePair<string, Int32?>("TOGGLEWIFIONOFF", 224);

		/// <summary>
		/// Original code: 225.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, Int32?>("WIFISTATUSANNOUNCEMENT", 225);

		/// <summary>
		/// Original code: 228.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLETRANSMITINHIBITONOFF", 228);

		/// <summary>
		/// Original code: 229.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> REKEY = new KeyValuePair<string, Int32?>("REKEY", 229);

		/// <summary>
		/// Original code: 232.
		/// </summary>
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, Int32?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, Int32?>("TOGGLERESPONSEINHIBITONOFF", 232);

		/// <summary>
		/// Original code: 241.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RECENTCALLS = new KeyValuePair<string, Int32?>("RECENTCALLS", 241);

		/// <summary>
		/// Original code: 242.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CURRENTSITEINFO = new KeyValuePair<string, Int32?>("CURRENTSITEINFO", 242);

		/// <summary>
		/// Original code: 243.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> RADIOENABLEDISABLE = new KeyValuePair<string, Int32?>("RADIOENABLEDISABLE", 243);

		/// <summary>
		/// Original code: 244.
		/// </summary>
		public static readonly KeyValuePair<string, Int32?> CHANNELKNOB = new KeyValuePair<string, Int32?>("CHANNELKNOB", 244);

	}
}
