/*
 * String keys for menu settings. Most keys share one prefix, but EditorHangTime_sec uses another,
 * so a prefix search would miss it. Readable names are used first; later members take their raw
 * key text as their name. Where two readable names would clash, the key text is appended to the
 * second. As consts, the literals are compiled into callers, so changing a value means rebuilding
 * them.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MenuSet
	{
		/// <summary>
		/// Message and TextMessage are separate from Message_MENU_MSGSUB further down; all three
		/// map to different keys.
		/// </summary>
		public const string Message = "MENU_MESSAGE";

		public const string JobTicketsMainName = "MENU_JBTKTMMNAME";

		public const string JobTicketsShortName = "MENU_JBTKTSTLBNAME";

		public const string WiFi = "MENU_WIFI";

		public const string CallAlert = "MENU_CALLALTSUB";

		public const string Edit = "MENU_EDITENTRY";

		public const string RingStyle = "MENU_RSTYLESUB";

		public const string TextMessageAlert = "MENU_TXTMSGALTSUB";

		public const string ManualDial = "MENU_MDIALSUB";

		/// <summary>
		/// Kept apart from ManualDial: the two map to different keys.
		/// </summary>
		public const string PhoneManualDial = "MENU_PHOMDIAL";

		public const string RadioCheck = "MENU_RADCHKSUB";

		public const string RemoteMonitor = "MENU_RMTMOTSUB";

		public const string RadioEnable = "MENU_RADENSUB";

		public const string RadioDisable = "MENU_RADDISSUB";

		public const string ProgramKey = "MENU_QCKDLSUB";

		public const string Scan = "MENU_SCANONOFFSUB";

		/// <summary>
		/// The _sec unit exists only in the name; the key text is appended to the name as well.
		/// </summary>
		public const string MenuHangTime_sec_MENU_HANGTM = "MENU_HANGTM";

		/// <summary>
		/// Unlike its neighbours, this key uses a different prefix.
		/// </summary>
		public const string EditorHangTime_sec = "SURC_IMEOPTNEDTTM";

		public const string TextMessage = "MENU_MSG";

		public const string EditList = "MENU_EDITLSTSUB";

		public const string SelectNewList = "MENU_NEWLSTSUB";

		public const string FlexibleRXList = "MENU_FLEXIBLERXLIST";

		/// <summary>
		/// The key text is appended because ManualDial already maps to a different key; the same
		/// applies to Edit_MENU_STATUSEDIT.
		/// </summary>
		public const string ManualDial_MENU_STATUSMENUDIAL = "MENU_STATUSMENUDIAL";

		public const string Edit_MENU_STATUSEDIT = "MENU_STATUSEDIT";

		public const string Missed = "MENU_MISSEDSUB";

		public const string Answered = "MENU_ANSWSUB";

		public const string OutgoingRadio = "MENU_OUTSUB";

		public const string Talkaround = "MENU_TKRNDSUB";

		public const string Tones_Alerts = "MENU_TONEALTSUB";

		public const string Horn_Lights = "MENU_HORNLGTSUB";

		public const string Power = "MENU_POWERSUB";

		public const string Backlight = "MENU_AUTOBLSUB";

		public const string IntroScreen = "MENU_WELSCRSUB";

		public const string KeypadLock = "MENU_KPLOCKSUB";

		public const string LEDIndicator = "MENU_LEDINDSUB";

		public const string Squelch = "MENU_SQUSUB";

		public const string Privacy = "MENU_PRSVC";

		public const string VOX = "MENU_VOXSUB";

		public const string CableType = "MENU_CBLMDSUB";

		public const string ManualSiteRoam = "MENU_STSRCHSUB";

		public const string JobTicketDelete = "MENU_MENUJOBTICKETDELETE";

		public const string MenuIndoorLocation = "MENU_MENUINDOORLOCATION";

		public const string SiteLock = "MENU_STLKSUB";

		public const string PasswordandLock = "MENU_PSWDLCKSUB";

		public const string CallForward = "MENU_CALLFW";

		public const string MicDistortionControl = "MENU_MENUDYNAMICDISTORTIONCONTROL";

		public const string AFSuppressor = "MENU_HWLSPRSSUB";

		public const string MicGain = "MENU_MICGAINSUB";

		public const string Edit5ToneSUID = "MENU_5TSUIDSUB";

		public const string SignalingSystem = "MENU_SIGSYSSUB";

		public const string EditZone = "MENU_EDZONESUB";

		public const string EditChannel = "MENU_EDCHANSUB";

		public const string RadioButton = "MENU_RADBTNSUB";

		public const string AccessoryButton = "MENU_ACCBTNSUB";

		public const string GPS = "MENU_GPSSTATESUB";

		public const string Scrambling = "MENU_MENUANALOGVOICESCRAMBLING";

		/// <summary>
		/// From here through MENU_STS, each member is named after its own key text.
		/// </summary>
		public const string MENU_FIRITEMTONEEN = "MENU_FIRITEMTONEEN";

		public const string MENU_RESELEN = "MENU_RESELEN";

		public const string MENU_LASTSELMM = "MENU_LASTSELMM";

		public const string MENU_CONTACTS = "MENU_CONTACTS";

		public const string MENU_SCAN = "MENU_SCAN";

		public const string MENU_ZONE = "MENU_ZONE";

		public const string MENU_UTILITIES = "MENU_UTILITIES";

		public const string MENU_CALLLOG = "MENU_CALLLOG";

		public const string MENU_WRITESUB = "MENU_WRITESUB";

		public const string MENU_QTEXTSUB = "MENU_QTEXTSUB";

		public const string MENU_COMPSUB = "MENU_COMPSUB";

		public const string MENU_LANSUB = "MENU_LANSUB";

		public const string MENU_RADINFOSUB = "MENU_RADINFOSUB";

		public const string MENU_STS = "MENU_STS";

		public const string Status = "MENU_STATUSSUB";

		/// <summary>
		/// The key text is appended to keep this name distinct from Message, which maps to another
		/// key.
		/// </summary>
		public const string Message_MENU_MSGSUB = "MENU_MSGSUB";

		public const string OutgoingPhone = "MENU_PHNDLSUB";

		public const string IncomingRadio = "MENU_INSUB";

		public const string MENU_RPGRQSTSUB = "MENU_RPGRQSTSUB";

		public const string TXInhibit = "MENU_TXINHSUB";

		public const string MENU_HCSUB = "MENU_HCSUB";

		public const string MENU_TRILLENHANCE = "MENU_TRILLENHANCE";

		public const string MENU_MENUBACKLIGHTTIMER = "MENU_MENUBACKLIGHTTIMER";

		public const string MENU_DATETIMEMENU = "MENU_DATETIMEMENU";

		/// <summary>
		/// The last four members return to readable names over prefixed keys.
		/// </summary>
		public const string RadioNetworkSettings = "MENU_RADIONETWORKSETTINGS";

		public const string NoiseSuppressor = "MENU_NOISESUPPRESSOR";

		public const string MicAGC = "MENU_MICAGC";

		public const string RXAudioLeveling = "MENU_RXAUDIOLEVELING";
	}
}
