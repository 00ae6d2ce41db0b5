/*
 * Defines a fixed list of named integer codes for the AC_GPIO10FS setting, each one a static
 * readonly KeyValuePair whose key string matches its field name. The class has no methods, so code
 * that uses it reads these fields directly. The fields are set once, when the class is first used,
 * and cannot be reassigned afterwards. Entries are not declared in numeric order and the codes
 * have gaps. Code 39 belongs to two names, so neither a position nor a number alone identifies an
 * entry.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class AC_GPIO10FS_Lov
	{
		/// <summary>
		/// UNASSIGNED takes 0, the lowest code in the list. The Value type is int? even though
		/// every entry here supplies a number, so readers of Value still see a nullable type.
		/// </summary>
		public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED",  0);
		/// <summary>
		/// Declaration order is not sorted: the codes 32 and 40 come here, ahead of 1, 3 and 4
		/// further down.
		/// </summary>
		public static readonly KeyValuePair<string, int?> EXTALRMHRNLGTS = new KeyValuePair<string, int?>("EXTALRMHRNLGTS", (int)32);
		public static readonly KeyValuePair<string, int?> INTERNALRELAY = new KeyValuePair<string, int?>("INTERNALRELAY", (int)40);
		/// <summary>
		/// GENERICOUTPUT1 to GENERICOUTPUT6 take the unbroken run 52 to 57.
		/// </summary>
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", (int)52);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", (int)53);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", (int)54);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT4 = new KeyValuePair<string, int?>("GENERICOUTPUT4", (int)55);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT5 = new KeyValuePair<string, int?>("GENERICOUTPUT5", (int)56);
		public static readonly KeyValuePair<string, int?> GENERICOUTPUT6 = new KeyValuePair<string, int?>("GENERICOUTPUT6", (int)57);
		/// <summary>
		/// EXTPTT holds 1, the lowest non-zero code. Code 2 has no entry in this list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", (int)1);
		public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", (int)3);
		public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", (int)4);
		/// <summary>
		/// Some entries pass a plain int literal and others an (int) cast. Both convert implicitly
		/// to int? and give the same value.
		/// </summary>
		public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
		/// <summary>
		/// CHANNELSEL1 to CHANNELSEL5 use the consecutive codes 11 to 15, while CHANNELSEL6 further
		/// down jumps to 39.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
		public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
		public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
		public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
		public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
		public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", (int)17);
		public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", (int)18);
		public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", (int)19);
		/// <summary>
		/// The repeater entries run 21 to 24, so code 20 is left without a name here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", (int)21);
		public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", (int)22);
		public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", (int)23);
		public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", (int)24);
		/// <summary>
		/// Codes 33 to 38 hold the detect, knockdown, COR and AC power entries. Code 35 is skipped
		/// in this list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
		public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", (int)34);
		public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", (int)36);
		public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", (int)37);
		public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", (int)38);
		public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", (int)39);
		/// <summary>
		/// CHANNELSEL6 carries the same code, 39, as WIRELINEMUTE just above. A stored 39 therefore
		/// cannot by itself show which of the two was chosen.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", (int)39);
		/// <summary>
		/// Codes 66 to 69 form a consecutive wireline block. TRSWITCH at 70 and the site/slot sync
		/// pair at 71 and 72 follow it.
		/// </summary>
		public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
		public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
		public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
		public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);

		// Front TRSWITCH On/Off
		[OriginalReleaseVer(Version = "R2.7.0")]
		public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", (int)70);

		// Support reset OOL by API function: Mute Audio on:SITESLOTSYNC
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", (int)71);
		// Support reset OOL by Physical input: Site/Slot Sync
		[OriginalReleaseVer(Version = "R2.8.0")]
		public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", (int)72);
	}
}
