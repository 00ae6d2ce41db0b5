/*
 * Defines the named integer codes for the AC_GPIO8FS setting as static readonly string-to-int?
 * pairs, one field per choice, with each key string equal to its field name. The fields are built
 * once, when the class is first used, and the class has no methods, so the fields make up its
 * whole surface. Every name this list shares with AC_GPIO10FS_Lov has the same code in both. This
 * list adds entries such as DATAPTT, TLMTRYVIO1-5, GENERICINPUT1-6 and SELCALL1-6, and it has no
 * EXTALRMHRNLGTS. Codes are not declared in numeric order, and codes 1 and 39 each belong to more
 * than one name.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;


namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// Being a static class, it has no instances. Its readonly fields are assigned by the static
	/// initializer, in declaration order, before any of them is first read.
	/// </summary>
	[Serializable]
	public static class AC_GPIO8FS_Lov
	{
		/// <summary>
		/// 0 marks UNASSIGNED, the same as the matching entry in AC_GPIO10FS_Lov.
		/// </summary>
		public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED",  0);
		/// <summary>
		/// EXTMICPTT uses code 1, which EXTPTT further down also uses. A stored 1 therefore does
		/// not say which of the two names was picked.
		/// </summary>
		public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT",  1);
		/// <summary>
		/// DATAPTT takes code 2, which has no entry in AC_GPIO10FS_Lov. Code 3 is RPTKDWN, declared
		/// much further down.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT",   2);
		public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", (int)4);
		/// <summary>
		/// Codes 5, 7 and 8 fill numbers the other list leaves empty. Codes 6 and 10 have no entry
		/// in either list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", (int)5);
		public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", (int)7);
		public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);
		public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
		/// <summary>
		/// CHANNELSEL1 to CHANNELSEL5 run 11 to 15, exactly as in AC_GPIO10FS_Lov.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
		public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
		public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
		public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
		public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
		/// <summary>
		/// CHANNELSEL6 is 39, which TRANSMITINHIBIT and WIRELINEMUTE below also use, so three names
		/// in this list map to one number.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", (int)39);
		/// <summary>
		/// REQSTSEND at 16 sits between the channel codes 11 to 15 and ANTENNARELAY at 17.
		/// </summary>
		public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", (int)16);
		/// <summary>
		/// DATAREVERT takes 25, the code just after FCCTYPE2MONTR at 24 further down.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", (int)25);
		public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
		public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", (int)34);
		/// <summary>
		/// CLEARTOSEND fills code 35, which AC_GPIO10FS_Lov skips between PLTLKGRPDETECT and
		/// NFLKNOCKDOWN.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CLEARTOSEND = new KeyValuePair<string, int?>("CLEARTOSEND", (int)35);
		public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", (int)36);
		/// <summary>
		/// TRANSMITINHIBIT is the third holder of code 39 here. It has no counterpart in
		/// AC_GPIO10FS_Lov.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TRANSMITINHIBIT = new KeyValuePair<string, int?>("TRANSMITINHIBIT", (int)39);
		public static readonly KeyValuePair<string, int?> INTERNALRELAY = new KeyValuePair<string, int?>("INTERNALRELAY", (int)40);
		/// <summary>
		/// TLMTRYVIO1 to TLMTRYVIO5 run 41 to 45, and GENERICINPUT1 to GENERICINPUT6 carry straight
		/// on at 46 to 51. Together with GENERICOUTPUT1 to GENERICOUTPUT6, this makes the codes 40
		/// to 57 unbroken.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", (int)41);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", (int)42);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", (int)43);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", (int)44);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", (int)45);
		public static readonly KeyValuePair<string, int?> GENERICINPUT1 = new KeyValuePair<string, int?>("GENERICINPUT1", (int)46);
		public static readonly KeyValuePair<string, int?> GENERICINPUT2 = new KeyValuePair<string, int?>("GENERICINPUT2", (int)47);
		public static readonly KeyValuePair<string, int?> GENERICINPUT3 = new KeyValuePair<string, int?>("GENERICINPUT3", (int)48);
		public static readonly KeyValuePair<string, int?> GENERICINPUT4 = new KeyValuePair<string, int?>("GENERICINPUT4", (int)49);
		public static readonly KeyValuePair<string, int?> GENERICINPUT5 = new KeyValuePair<string, int?>("GENERICINPUT5", (int)50);
		public static readonly KeyValuePair<string, int?> GENERICINPUT6 = new KeyValuePair<string, int?>("GENERICINPUT6", (int)51);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", (int)52);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", (int)53);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", (int)54);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT4 = new KeyValuePair<string, int?>("GENERICOUTPUT4", (int)55);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT5 = new KeyValuePair<string, int?>("GENERICOUTPUT5", (int)56);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT6 = new KeyValuePair<string, int?>("GENERICOUTPUT6", (int)57);
		/// <summary>
		/// The entries from EXTPTT to WIRELINEMUTE use the same names and codes as in
		/// AC_GPIO10FS_Lov. Here they are declared after the 40 to 57 block, so file order again
		/// differs from numeric order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", (int)1);
		/// <summary>
		/// RPTKDWN at 3 completes the low codes 0 to 5 together with EXTMICPTT, DATAPTT, TXPLINHBT
		/// and TOCREVBRSTDSBLE above.
		/// </summary>
		public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", (int)3);
		public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", (int)17);
		public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", (int)18);
		public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", (int)19);
		public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", (int)21);
		public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", (int)22);
		public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", (int)23);
		public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", (int)24);
		public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", (int)37);
		public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", (int)38);
		public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", (int)39);
		/// <summary>
		/// Codes 58 to 64 are consecutive: SLT5DECOPCTRL, then SELCALL1 to SELCALL6. Code 65
		/// belongs to RESPONSEINHIBIT, which is declared after TRSWITCH.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SLT5DECOPCTRL = new KeyValuePair<string, int?>("SLT5DECOPCTRL", (int)58);
		public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", (int)59);
		public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", (int)60);
		public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", (int)61);
		public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", (int)62);
		public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", (int)63);
		public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", (int)64);
		/// <summary>
		/// Codes 66 to 69 match the wireline block in AC_GPIO10FS_Lov exactly.
		/// </summary>
		public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
		public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
		public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
		public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);

		// Front TRSWITCH On/Off
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", (int)70);
		/// <summary>
		/// RESPONSEINHIBIT fills 65, the one code between 58 and 72 not used above, even though it
		/// is declared after 70.
		/// </summary>
		public static readonly KeyValuePair<string, int?> RESPONSEINHIBIT = new KeyValuePair<string, int?>("RESPONSEINHIBIT", (int)65);

		// Support reset OOL by API function: Mute Audio on:SITESLOTSYNC
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", (int)71);
		// Support reset OOL by Physical input: Site/Slot Sync
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", (int)72);

	}


}
