/*
 * Defines a fixed list of named integer codes, each held as a read-only KeyValuePair whose key is
 * the entry's name string and whose value is a nullable integer code. The class is static and has
 * no methods, so callers read the fields directly and get the name and the code together from one
 * field. The numbers are neither unique nor in declaration order: several names share one code, so
 * any mapping from a code back to a name cannot tell those names apart. The using directive
 * supplies the attribute placed on three of the later fields.
 */
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	using System;
	using System.Collections.Generic;

	[Serializable()]
	public static class AC_GPIO7FS_Lov
	{
		#region Constants
		/// <summary>
		/// Code 0 is the lowest value in the list and only this entry uses it. The value type is
		/// Int32?, but every field here sets a non-null number, so reading .Value on these
		/// constants never meets null.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> UNASSIGNED = new KeyValuePair<String, Int32?>("UNASSIGNED",  0);
		/// <summary>
		/// EXTMICPTT and EXTPTT both carry 1, so when the exact name matters, keep and compare the
		/// key string rather than the number.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> EXTMICPTT = new KeyValuePair<String, Int32?>("EXTMICPTT", 1);
		public static readonly KeyValuePair<String, Int32?> DATAPTT = new KeyValuePair<String, Int32?>("DATAPTT", 2);
		/// <summary>
		/// Codes are not contiguous: 4 follows 2 here, and 3 appears much further down as RPTKDWN.
		/// Before adding an entry, search the whole list for the number instead of taking the one
		/// after the previous field.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> TXPLINHBT = new KeyValuePair<String, Int32?>("TXPLINHBT", 4);
		public static readonly KeyValuePair<String, Int32?> TOCREVBRSTDSBLE = new KeyValuePair<String, Int32?>("TOCREVBRSTDSBLE", 5);
		public static readonly KeyValuePair<String, Int32?> RXAUDIOMUTE = new KeyValuePair<String, Int32?>("RXAUDIOMUTE", 7);
		public static readonly KeyValuePair<String, Int32?> EXTMICOFFHOOK = new KeyValuePair<String, Int32?>("EXTMICOFFHOOK", 8);
		public static readonly KeyValuePair<String, Int32?> MONITOR = new KeyValuePair<String, Int32?>("MONITOR", 9);
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL1 = new KeyValuePair<String, Int32?>("CHANNELSEL1", 11);
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL2 = new KeyValuePair<String, Int32?>("CHANNELSEL2", 12);
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL3 = new KeyValuePair<String, Int32?>("CHANNELSEL3", 13);
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL4 = new KeyValuePair<String, Int32?>("CHANNELSEL4", 14);
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL5 = new KeyValuePair<String, Int32?>("CHANNELSEL5", 15);
		/// <summary>
		/// CHANNELSEL6 takes 39 instead of continuing the 11 to 15 run of CHANNELSEL1 to 5.
		/// TRANSMITINHIBIT and WIRELINEMUTE also hold 39, so these three names cannot be told apart
		/// by value.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> CHANNELSEL6 = new KeyValuePair<String, Int32?>("CHANNELSEL6", 39);
		public static readonly KeyValuePair<String, Int32?> REQSTSEND = new KeyValuePair<String, Int32?>("REQSTSEND", 16);
		public static readonly KeyValuePair<String, Int32?> DATAREVERT = new KeyValuePair<String, Int32?>("DATAREVERT", 25);
		public static readonly KeyValuePair<String, Int32?> CSQDETECT = new KeyValuePair<String, Int32?>("CSQDETECT", 33);
		public static readonly KeyValuePair<String, Int32?> PLTLKGRPDETECT = new KeyValuePair<String, Int32?>("PLTLKGRPDETECT", 34);
		public static readonly KeyValuePair<String, Int32?> CLEARTOSEND = new KeyValuePair<String, Int32?>("CLEARTOSEND", 35);
		public static readonly KeyValuePair<String, Int32?> TRANSMITINHIBIT = new KeyValuePair<String, Int32?>("TRANSMITINHIBIT", 39);
		/// <summary>
		/// TLMTRYVIO1 to 5 take 41 to 45 in step with their digit, GENERICINPUT1 to 6 take 46 to
		/// 51, and GENERICOUTPUT1 to 6 take 52 to 57. Member n of a series is the series' first
		/// code plus n minus 1; for example, GENERICOUTPUT4 is 52 + 3 = 55.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> TLMTRYVIO1 = new KeyValuePair<String, Int32?>("TLMTRYVIO1", 41);
		public static readonly KeyValuePair<String, Int32?> TLMTRYVIO2 = new KeyValuePair<String, Int32?>("TLMTRYVIO2", 42);
		public static readonly KeyValuePair<String, Int32?> TLMTRYVIO3 = new KeyValuePair<String, Int32?>("TLMTRYVIO3", 43);
		public static readonly KeyValuePair<String, Int32?> TLMTRYVIO4 = new KeyValuePair<String, Int32?>("TLMTRYVIO4", 44);
		public static readonly KeyValuePair<String, Int32?> TLMTRYVIO5 = new KeyValuePair<String, Int32?>("TLMTRYVIO5", 45);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT1 = new KeyValuePair<String, Int32?>("GENERICINPUT1", 46);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT2 = new KeyValuePair<String, Int32?>("GENERICINPUT2", 47);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT3 = new KeyValuePair<String, Int32?>("GENERICINPUT3", 48);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT4 = new KeyValuePair<String, Int32?>("GENERICINPUT4", 49);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT5 = new KeyValuePair<String, Int32?>("GENERICINPUT5", 50);
		public static readonly KeyValuePair<String, Int32?> GENERICINPUT6 = new KeyValuePair<String, Int32?>("GENERICINPUT6", 51);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT1 = new KeyValuePair<String, Int32?>("GENERICOUTPUT1", 52);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT2 = new KeyValuePair<String, Int32?>("GENERICOUTPUT2", 53);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT3 = new KeyValuePair<String, Int32?>("GENERICOUTPUT3", 54);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT4 = new KeyValuePair<String, Int32?>("GENERICOUTPUT4", 55);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT5 = new KeyValuePair<String, Int32?>("GENERICOUTPUT5", 56);
		public static readonly KeyValuePair<String, Int32?> GENERICOUTPUT6 = new KeyValuePair<String, Int32?>("GENERICOUTPUT6", 57);
		/// <summary>
		/// From here the codes drop back to lower numbers (3, then 17 to 24 without 20, then 36 to
		/// 39), filling gaps left in the first block. Declaration order therefore says nothing
		/// about numeric order.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> RPTKDWN = new KeyValuePair<String, Int32?>("RPTKDWN", 3);
		public static readonly KeyValuePair<String, Int32?> ANTENNARELAY = new KeyValuePair<String, Int32?>("ANTENNARELAY", 17);
		public static readonly KeyValuePair<String, Int32?> RPTMAJALARM = new KeyValuePair<String, Int32?>("RPTMAJALARM", 18);
		public static readonly KeyValuePair<String, Int32?> RPTMINALARM = new KeyValuePair<String, Int32?>("RPTMINALARM", 19);
		public static readonly KeyValuePair<String, Int32?> REPEATERDISABLE = new KeyValuePair<String, Int32?>("REPEATERDISABLE", 21);
		public static readonly KeyValuePair<String, Int32?> REPEATERRESET = new KeyValuePair<String, Int32?>("REPEATERRESET", 22);
		public static readonly KeyValuePair<String, Int32?> RPTTXPWLEVCHANGE = new KeyValuePair<String, Int32?>("RPTTXPWLEVCHANGE", 23);
		public static readonly KeyValuePair<String, Int32?> FCCTYPE2MONTR = new KeyValuePair<String, Int32?>("FCCTYPE2MONTR", 24);
		public static readonly KeyValuePair<String, Int32?> NFLKNOCKDOWN = new KeyValuePair<String, Int32?>("NFLKNOCKDOWN", 36);
		public static readonly KeyValuePair<String, Int32?> COR = new KeyValuePair<String, Int32?>("COR", 37);
		public static readonly KeyValuePair<String, Int32?> ACPWRFAILURE = new KeyValuePair<String, Int32?>("ACPWRFAILURE", 38);
		public static readonly KeyValuePair<String, Int32?> WIRELINEMUTE = new KeyValuePair<String, Int32?>("WIRELINEMUTE", 39);
		public static readonly KeyValuePair<String, Int32?> EXTPTT = new KeyValuePair<String, Int32?>("EXTPTT", 1);
		/// <summary>
		/// 58 continues right after GENERICOUTPUT6's 57. SELCALL1 to 6 run from 59 to 64, so
		/// SELCALLn is 58 + n; for example, SELCALL4 is 62.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> SLT5DECOPCTRL = new KeyValuePair<String, Int32?>("SLT5DECOPCTRL", 58);
		public static readonly KeyValuePair<String, Int32?> SELCALL1 = new KeyValuePair<String, Int32?>("SELCALL1", 59);
		public static readonly KeyValuePair<String, Int32?> SELCALL2 = new KeyValuePair<String, Int32?>("SELCALL2", 60);
		public static readonly KeyValuePair<String, Int32?> SELCALL3 = new KeyValuePair<String, Int32?>("SELCALL3", 61);
		public static readonly KeyValuePair<String, Int32?> SELCALL4 = new KeyValuePair<String, Int32?>("SELCALL4", 62);
		public static readonly KeyValuePair<String, Int32?> SELCALL5 = new KeyValuePair<String, Int32?>("SELCALL5", 63);
		public static readonly KeyValuePair<String, Int32?> SELCALL6 = new KeyValuePair<String, Int32?>("SELCALL6", 64);
		/// <summary>
		/// OUTPUTRSSI takes 65, which RESPONSEINHIBIT also holds further down, so a value of 65
		/// alone does not identify which entry was meant.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> OUTPUTRSSI = new KeyValuePair<String, Int32?>("OUTPUTRSSI", 65);
		public static readonly KeyValuePair<String, Int32?> WIRELINEMUTEOUTPUT = new KeyValuePair<String, Int32?>("WIRELINEMUTEOUTPUT", 66);
		public static readonly KeyValuePair<String, Int32?> WIRELINEMUTEINPUT = new KeyValuePair<String, Int32?>("WIRELINEMUTEINPUT", 67);
		public static readonly KeyValuePair<String, Int32?> WIRELINEEXTERNALPTT = new KeyValuePair<String, Int32?>("WIRELINEEXTERNALPTT", 68);
		public static readonly KeyValuePair<String, Int32?> WIRELINEEXTERNALCOR = new KeyValuePair<String, Int32?>("WIRELINEEXTERNALCOR", 69);
		/// <summary>
		/// The attribute appears only on this field and the last two. It attaches metadata to the
		/// field and leaves the pair's key and value unchanged.
		/// </summary>
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<String, Int32?> TRSWITCH = new KeyValuePair<String, Int32?>("TRSWITCH", 70);
		/// <summary>
		/// RESPONSEINHIBIT reuses 65 instead of taking the next number after TRSWITCH's 70.
		/// </summary>
		public static readonly KeyValuePair<String, Int32?> RESPONSEINHIBIT = new KeyValuePair<String, Int32?>("RESPONSEINHIBIT", 65);
		
		/// <summary>
		/// 71 continues the sequence after TRSWITCH's 70, and the field carries the same attribute
		/// as TRSWITCH.
		/// </summary>
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<String, Int32?> SITESLOTSYNCOUTPUT = new KeyValuePair<String, Int32?>("SITESLOTSYNCOUTPUT", 71);
		/// <summary>
		/// 72 is the highest code in the list, so the lowest number above every existing entry is
		/// 73.
		/// </summary>
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<String, Int32?> SITESLOTSYNCINPUT = new KeyValuePair<String, Int32?>("SITESLOTSYNCINPUT", 72);
		#endregion
	}
}
