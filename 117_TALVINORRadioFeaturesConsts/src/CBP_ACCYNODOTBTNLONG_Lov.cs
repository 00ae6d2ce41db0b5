using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// Radio LOV
	/// </summary>
	[Serializable]
	public static class CBP_ACCYNODOTBTNLONG_Lov
	{
		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.VOICECONTROLACTIVATION
		/// </summary>
		public static readonly KeyValuePair<string, int?> VOICECONTROLACTIVATION = 
		new KeyValuePair<string,int?>("VOICECONTROLACTIVATION", (int)240);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.WAVERADIOTOGGLE
		/// </summary>
		public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = 
		new KeyValuePair<string,int?>("WAVERADIOTOGGLE", (int)238);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLECALLPRIORITYLEVEL
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = 
		new KeyValuePair<string,int?>("TOGGLECALLPRIORITYLEVEL", (int)237);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.WAVECHANNELLIST
		/// </summary>
		public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = 
		new KeyValuePair<string,int?>("WAVECHANNELLIST", (int)233);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.HOMECHANNELREMINDERSILENCED
		/// </summary>
		public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = 
		new KeyValuePair<string,int?>("HOMECHANNELREMINDERSILENCED", (int)222);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.HOMECHANNELRESET
		/// </summary>
		public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = 
		new KeyValuePair<string,int?>("HOMECHANNELRESET", (int)223);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.INDOORLOCATIONONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = 
		new KeyValuePair<string,int?>("INDOORLOCATIONONOFF", (int)227);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLEMUTEONOFF
		/// </summary>
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = 
		new KeyValuePair<string,int?>("TOGGLEMUTEONOFF", (int)230);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.REPLAYTTSMSG
		/// </summary>
		public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = 
		new KeyValuePair<string,int?>("REPLAYTTSMSG", (int)216);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGEXTERNALAUDIO
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGEXTERNALAUDIO = 
		new KeyValuePair<string,int?>("TOGEXTERNALAUDIO", (int)219);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGTRILLENHANCE
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = 
		new KeyValuePair<string,int?>("TOGTRILLENHANCE", (int)220);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CONFIRM
		/// </summary>
		public static readonly KeyValuePair<string, int?> CONFIRM = 
		new KeyValuePair<string,int?>("CONFIRM", (int)221);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLBCKLGHTONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLBCKLGHTONOFF = 
		new KeyValuePair<string,int?>("TGLBCKLGHTONOFF", (int)128);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLMNTRONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLMNTRONOFF = 
		new KeyValuePair<string,int?>("TGLMNTRONOFF", (int)129);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLRPTRTLKARD
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = 
		new KeyValuePair<string,int?>("TGLRPTRTLKARD", (int)130);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLSCANONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLSCANONOFF = 
		new KeyValuePair<string,int?>("TGLSCANONOFF", (int)131);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.NUISANCEDEL
		/// </summary>
		public static readonly KeyValuePair<string, int?> NUISANCEDEL = 
		new KeyValuePair<string,int?>("NUISANCEDEL", (int)133);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.KYPDLOCK
		/// </summary>
		public static readonly KeyValuePair<string, int?> KYPDLOCK = 
		new KeyValuePair<string,int?>("KYPDLOCK", (int)134);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.UNASSIGNED
		/// </summary>
		public static readonly KeyValuePair<string, int?> UNASSIGNED = 
		new KeyValuePair<string,int?>("UNASSIGNED", (int)135);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLTGHTNORMSQLCH
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = 
		new KeyValuePair<string,int?>("TGLTGHTNORMSQLCH", (int)138);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.REMOTE_VOICE_DEKEY
		/// </summary>
		public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = 
		new KeyValuePair<string,int?>("REMOTE_VOICE_DEKEY", (int)140);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGPRVSERVONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = 
		new KeyValuePair<string,int?>("TGPRVSERVONOFF", (int)141);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.QUCKTEXT
		/// </summary>
		public static readonly KeyValuePair<string, int?> QUCKTEXT = 
		new KeyValuePair<string,int?>("QUCKTEXT", (int)143);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.REMTEMNTR
		/// </summary>
		public static readonly KeyValuePair<string, int?> REMTEMNTR = 
		new KeyValuePair<string,int?>("REMTEMNTR", (int)144);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RADIOCHCK
		/// </summary>
		public static readonly KeyValuePair<string, int?> RADIOCHCK = 
		new KeyValuePair<string,int?>("RADIOCHCK", (int)145);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RADIOENABLE
		/// </summary>
		public static readonly KeyValuePair<string, int?> RADIOENABLE = 
		new KeyValuePair<string,int?>("RADIOENABLE", (int)146);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RADIODISABLED
		/// </summary>
		public static readonly KeyValuePair<string, int?> RADIODISABLED = 
		new KeyValuePair<string,int?>("RADIODISABLED", (int)147);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.UCL
		/// </summary>
		public static readonly KeyValuePair<string, int?> UCL = 
		new KeyValuePair<string,int?>("UCL", (int)148);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ZONESCROLL
		/// </summary>
		public static readonly KeyValuePair<string, int?> ZONESCROLL = 
		new KeyValuePair<string,int?>("ZONESCROLL", (int)149);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.MANUALDIALPRVTE
		/// </summary>
		public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = 
		new KeyValuePair<string,int?>("MANUALDIALPRVTE", (int)151);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RADIOALIAS
		/// </summary>
		public static readonly KeyValuePair<string, int?> RADIOALIAS = 
		new KeyValuePair<string,int?>("RADIOALIAS", (int)157);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL1
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL1 = 
		new KeyValuePair<string,int?>("ONETCHCALL1", (int)160);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL2
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL2 = 
		new KeyValuePair<string,int?>("ONETCHCALL2", (int)161);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL3
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL3 = 
		new KeyValuePair<string,int?>("ONETCHCALL3", (int)162);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL4
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL4 = 
		new KeyValuePair<string,int?>("ONETCHCALL4", (int)163);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL5
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL5 = 
		new KeyValuePair<string,int?>("ONETCHCALL5", (int)164);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ONETCHCALL6
		/// </summary>
		public static readonly KeyValuePair<string, int?> ONETCHCALL6 = 
		new KeyValuePair<string,int?>("ONETCHCALL6", (int)165);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD1
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = 
		new KeyValuePair<string,int?>("TGOPTBOARD1", (int)167);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD2
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = 
		new KeyValuePair<string,int?>("TGOPTBOARD2", (int)168);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD3
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = 
		new KeyValuePair<string,int?>("TGOPTBOARD3", (int)169);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD4
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = 
		new KeyValuePair<string,int?>("TGOPTBOARD4", (int)170);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD5
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = 
		new KeyValuePair<string,int?>("TGOPTBOARD5", (int)171);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGOPTBOARD6
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = 
		new KeyValuePair<string,int?>("TGOPTBOARD6", (int)172);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PERMMNTR
		/// </summary>
		public static readonly KeyValuePair<string, int?> PERMMNTR = 
		new KeyValuePair<string,int?>("PERMMNTR", (int)176);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.VIOBTN1
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIOBTN1 = 
		new KeyValuePair<string,int?>("VIOBTN1", (int)189);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.VIOBTN2
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIOBTN2 = 
		new KeyValuePair<string,int?>("VIOBTN2", (int)190);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.VIOBTN3
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIOBTN3 = 
		new KeyValuePair<string,int?>("VIOBTN3", (int)191);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGALTTONEONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = 
		new KeyValuePair<string,int?>("TGALTTONEONOFF", (int)193);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLEVOX
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLEVOX = 
		new KeyValuePair<string,int?>("TOGGLEVOX", (int)152);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.SITELOCKONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> SITELOCKONOFF = 
		new KeyValuePair<string,int?>("SITELOCKONOFF", (int)173);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ROAMONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> ROAMONOFF = 
		new KeyValuePair<string,int?>("ROAMONOFF", (int)174);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLRADIOACCSPK
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLRADIOACCSPK = 
		new KeyValuePair<string,int?>("TGLRADIOACCSPK", (int)175);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PHONECALL
		/// </summary>
		public static readonly KeyValuePair<string, int?> PHONECALL = 
		new KeyValuePair<string,int?>("PHONECALL", (int)198);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PHONEMANUALDIAL
		/// </summary>
		public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = 
		new KeyValuePair<string,int?>("PHONEMANUALDIAL", (int)153);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLHOWLINGSUPRESSOR
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = 
		new KeyValuePair<string,int?>("TGLHOWLINGSUPRESSOR", (int)206);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.DISPSITEALIAS
		/// </summary>
		public static readonly KeyValuePair<string, int?> DISPSITEALIAS = 
		new KeyValuePair<string,int?>("DISPSITEALIAS", (int)207);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLHILOWPWR
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLHILOWPWR = 
		new KeyValuePair<string,int?>("TGLHILOWPWR", (int)132);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.ZONETOGGLE
		/// </summary>
		public static readonly KeyValuePair<string, int?> ZONETOGGLE = 
		new KeyValuePair<string,int?>("ZONETOGGLE", (int)155);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PHONEEXIT
		/// </summary>
		public static readonly KeyValuePair<string, int?> PHONEEXIT = 
		new KeyValuePair<string,int?>("PHONEEXIT", (int)199);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.MESSAGE
		/// </summary>
		public static readonly KeyValuePair<string, int?> MESSAGE = 
		new KeyValuePair<string,int?>("MESSAGE", (int)143);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BLUTTHHEADAUDSWCH
		/// </summary>
		public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = 
		new KeyValuePair<string,int?>("BLUTTHHEADAUDSWCH", (int)180);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CHNANNCMNT
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHNANNCMNT = 
		new KeyValuePair<string,int?>("CHNANNCMNT", (int)181);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGDAYNIGHTDISP
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = 
		new KeyValuePair<string,int?>("TOGDAYNIGHTDISP", (int)182);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGCALLFWDSTT
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = 
		new KeyValuePair<string,int?>("TOGCALLFWDSTT", (int)184);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGMIKEAGCONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = 
		new KeyValuePair<string,int?>("TOGMIKEAGCONOFF", (int)185);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGVOXANNONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = 
		new KeyValuePair<string,int?>("TOGVOXANNONOFF", (int)186);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.STATUSLST
		/// </summary>
		public static readonly KeyValuePair<string, int?> STATUSLST = 
		new KeyValuePair<string,int?>("STATUSLST", (int)194);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CALLLOGACC
		/// </summary>
		public static readonly KeyValuePair<string, int?> CALLLOGACC = 
		new KeyValuePair<string,int?>("CALLLOGACC", (int)195);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CALLALERT
		/// </summary>
		public static readonly KeyValuePair<string, int?> CALLALERT = 
		new KeyValuePair<string,int?>("CALLALERT", (int)196);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.IATOG
		/// </summary>
		public static readonly KeyValuePair<string, int?> IATOG = 
		new KeyValuePair<string,int?>("IATOG", (int)197);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BRIGHTNESS
		/// </summary>
		public static readonly KeyValuePair<string, int?> BRIGHTNESS = 
		new KeyValuePair<string,int?>("BRIGHTNESS", (int)202);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.GPSONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> GPSONOFF = 
		new KeyValuePair<string,int?>("GPSONOFF", (int)203);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BTN_PRESS_FUNC_JOB_TICKETS
		/// </summary>
		public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = 
		new KeyValuePair<string,int?>("BTN_PRESS_FUNC_JOB_TICKETS", (int)205);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.NOTIFICATIONS
		/// </summary>
		public static readonly KeyValuePair<string, int?> NOTIFICATIONS = 
		new KeyValuePair<string,int?>("NOTIFICATIONS", (int)209);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLDYNAMICDISTORTIONCONTROL
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLDYNAMICDISTORTIONCONTROL = 
		new KeyValuePair<string,int?>("TGLDYNAMICDISTORTIONCONTROL", (int)213);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.FLEXIBLERXLIST
		/// </summary>
		public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = 
		new KeyValuePair<string,int?>("FLEXIBLERXLIST", (int)214);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.EMERGENCYON
		/// </summary>
		public static readonly KeyValuePair<string, int?> EMERGENCYON = 
		new KeyValuePair<string,int?>("EMERGENCYON", (int)136);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.EMERGENCYOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> EMERGENCYOFF = 
		new KeyValuePair<string,int?>("EMERGENCYOFF", (int)137);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BLUTTHCNN
		/// </summary>
		public static readonly KeyValuePair<string, int?> BLUTTHCNN = 
		new KeyValuePair<string,int?>("BLUTTHCNN", (int)178);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BLUTTHDCNN
		/// </summary>
		public static readonly KeyValuePair<string, int?> BLUTTHDCNN = 
		new KeyValuePair<string,int?>("BLUTTHDCNN", (int)179);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BATTINDICATOR
		/// </summary>
		public static readonly KeyValuePair<string, int?> BATTINDICATOR = 
		new KeyValuePair<string,int?>("BATTINDICATOR", (int)192);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BLUTTHDISCTOG
		/// </summary>
		public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = 
		new KeyValuePair<string,int?>("BLUTTHDISCTOG", (int)177);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.MANDOWN
		/// </summary>
		public static readonly KeyValuePair<string, int?> MANDOWN = 
		new KeyValuePair<string,int?>("MANDOWN", (int)210);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TGLSCRAMLING
		/// </summary>
		public static readonly KeyValuePair<string, int?> TGLSCRAMLING = 
		new KeyValuePair<string,int?>("TGLSCRAMLING", (int)211);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGSCMBLCODE
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = 
		new KeyValuePair<string,int?>("TOGSCMBLCODE", (int)212);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PHONE
		/// </summary>
		public static readonly KeyValuePair<string, int?> PHONE = 
		new KeyValuePair<string,int?>("PHONE", (int)197);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TXINHIBIT
		/// </summary>
		public static readonly KeyValuePair<string, int?> TXINHIBIT = 
		new KeyValuePair<string,int?>("TXINHIBIT", (int)201);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CANCEL
		/// </summary>
		public static readonly KeyValuePair<string, int?> CANCEL = 
		new KeyValuePair<string,int?>("CANCEL", (int)217);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RINGTONESTYLE
		/// </summary>
		public static readonly KeyValuePair<string, int?> RINGTONESTYLE = 
		new KeyValuePair<string,int?>("RINGTONESTYLE", (int)208);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLEWIFIONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = 
		new KeyValuePair<string,int?>("TOGGLEWIFIONOFF", (int)224);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.WIFISTATUSANNOUNCEMENT
		/// </summary>
		public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = 
		new KeyValuePair<string,int?>("WIFISTATUSANNOUNCEMENT", (int)225);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLEVIBRATESTRENGTH
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLEVIBRATESTRENGTH = 
		new KeyValuePair<string,int?>("TOGGLEVIBRATESTRENGTH", (int)226);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLETRANSMITINHIBITONOFF
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = 
		new KeyValuePair<string,int?>("TOGGLETRANSMITINHIBITONOFF", (int)228);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.REKEY
		/// </summary>
		public static readonly KeyValuePair<string, int?> REKEY = 
		new KeyValuePair<string,int?>("REKEY", (int)229);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLERESPONSEINHIBITONOFF
		/// </summary>
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = 
		new KeyValuePair<string,int?>("TOGGLERESPONSEINHIBITONOFF", (int)232);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RECENTCALLS
		/// </summary>
		public static readonly KeyValuePair<string, int?> RECENTCALLS = 
		new KeyValuePair<string,int?>("RECENTCALLS", (int)241);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CURRENTSITEINFO
		/// </summary>
		public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = 
		new KeyValuePair<string,int?>("CURRENTSITEINFO", (int)242);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.RADIOENABLEDISABLE
		/// </summary>
		public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = 
		new KeyValuePair<string,int?>("RADIOENABLEDISABLE", (int)243);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.CHANNELKNOB
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHANNELKNOB = 
		new KeyValuePair<string,int?>("CHANNELKNOB", (int)244);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PLAYLATESTNEXTAUDIO
		/// </summary>
		public static readonly KeyValuePair<string, int?> PLAYLATESTNEXTAUDIO = 
		new KeyValuePair<string,int?>("PLAYLATESTNEXTAUDIO", (int)246);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.PLAYALLAUDIOS
		/// </summary>
		public static readonly KeyValuePair<string, int?> PLAYALLAUDIOS = 
		new KeyValuePair<string,int?>("PLAYALLAUDIOS", (int)247);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TIMEANDDATEANNOUNCEMENT
		/// </summary>
		public static readonly KeyValuePair<string, int?> TIMEANDDATEANNOUNCEMENT = 
		new KeyValuePair<string,int?>("TIMEANDDATEANNOUNCEMENT", (int)248);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.TOGGLEDAYLIGHTSAVING
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOGGLEDAYLIGHTSAVING = 
		new KeyValuePair<string,int?>("TOGGLEDAYLIGHTSAVING", (int)249);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.AUTONETWORK
		/// </summary>
		public static readonly KeyValuePair<string, int?> AUTONETWORK = 
		new KeyValuePair<string,int?>("AUTONETWORK", (int)250);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BROADBANDNETWORK
		/// </summary>
		public static readonly KeyValuePair<string, int?> BROADBANDNETWORK = 
		new KeyValuePair<string,int?>("BROADBANDNETWORK", (int)251);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BROADBANDPTT
		/// </summary>
		public static readonly KeyValuePair<string, int?> BROADBANDPTT = 
		new KeyValuePair<string,int?>("BROADBANDPTT", (int)252);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.BARCODESCANNING
		/// </summary>
		public static readonly KeyValuePair<string, int?> BARCODESCANNING = 
		new KeyValuePair<string,int?>("BARCODESCANNING", (int)4096);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.APPBROWSER
		/// </summary>
		public static readonly KeyValuePair<string, int?> APPBROWSER = 
		new KeyValuePair<string,int?>("APPBROWSER", (int)4097);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.STILLIMAGECAMERA
		/// </summary>
		public static readonly KeyValuePair<string, int?> STILLIMAGECAMERA = 
		new KeyValuePair<string,int?>("STILLIMAGECAMERA", (int)4098);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.VIDEOCAMERA
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIDEOCAMERA = 
		new KeyValuePair<string,int?>("VIDEOCAMERA", (int)4099);

		/// <summary>
		/// CBP_ACCYNODOTBTNLONG_Lov.WORKTICKETING
		/// </summary>
		public static readonly KeyValuePair<string, int?> WORKTICKETING = 
		new KeyValuePair<string,int?>("WORKTICKETING", (int)4100);
	}
}
