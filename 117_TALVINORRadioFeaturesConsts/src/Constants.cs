/*
 * Holds fixed lists of named integer codes, each list a static class of fields pairing a text key
 * with a nullable integer value. Three GPIO function lists carry the same names and codes, three
 * level lists map LOW and HIGH to 0 and 1, one package list gives several codes two names, and one
 * region list runs from 0 to 5 and then jumps to 255. Nothing here runs logic or holds changing
 * state; callers read the fields directly. Every field is static readonly and KeyValuePair is an
 * immutable struct, so neither the key nor the value can change at runtime.
 */
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// Choices for the AC_GPIO9FS setting. Each key string is spelled exactly like its field name,
	/// so renaming a field without editing the string makes the two differ. The codes are not
	/// contiguous: 2, 5 to 8, 10, 16, 20, 25 to 32 and 35 have no entry, so a value in those gaps
	/// has no matching name here. Checked entry by entry, this list is identical to AC_GPIO11FS_Lov
	/// and AC_GPIO12FS_Lov. A change made to one of the three does not reach the others.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO9FS_Lov
	{
    /// <summary>
    /// UNASSIGNED is the only entry with code 0. No field carries null, so a nullable value that is
    /// null matches no entry here, while 0 matches UNASSIGNED.
    /// </summary>
    public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
    public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
    public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
    public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
    public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
    public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
    public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
    public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
    public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
    public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
    /// <summary>
    /// CHANNELSEL6 is declared among the 11 to 15 channel entries but has code 39, so declaration
    /// order is not numeric order. Sorting this list by Value places it after ACPWRFAILURE (38) and
    /// before WIRELINEMUTEOUTPUT (66).
    /// </summary>
    public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
    public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
    public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);
    public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);
    public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);
    public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);
    public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);
    public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);
    public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
    public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
    public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
    public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
    public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
    /// <summary>
    /// The codes jump from 39 to a run of 66 through 69 for the four WIRELINE entries, then
    /// continue with 70 to 72 below.
    /// </summary>
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
    /// <summary>
    /// This field and the two after it carry an OriginalReleaseVer attribute. The attribute is
    /// metadata that reflection can read. It does not alter the key or the value, and the pairs it
    /// marks read the same as any other field.
    /// </summary>
    [OriginalReleaseVer(Version = "R2.7.0")]
    public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
	}
	/// <summary>
	/// Choices for the AC_GPIO11FS setting, with the same names and codes as AC_GPIO9FS_Lov entry
	/// for entry. That includes the out-of-order CHANNELSEL6 (39), the unused gaps and the three
	/// attributed entries at 70 to 72.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO11FS_Lov
	{
    public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
    public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
    public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
    public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
    public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
    public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
    public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
    public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
    public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
    public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
    public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
    public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
    public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);
    public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);
    public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);
    public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);
    public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);
    public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);
    public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
    public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
    public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
    public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
    public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
    [OriginalReleaseVer(Version = "R2.7.0")]
    public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
	}
	/// <summary>
	/// Choices for the AC_GPIO12FS setting, again matching AC_GPIO9FS_Lov entry for entry. Keeping
	/// the three lists the same means editing all of them together.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO12FS_Lov
	{
    public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
    public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
    public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
    public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
    public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
    public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
    public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
    public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
    public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
    public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
    public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
    public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
    public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);
    public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);
    public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);
    public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);
    public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);
    public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);
    public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
    public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
    public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
    public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
    public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
    public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
    public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
    [OriginalReleaseVer(Version = "R2.7.0")]
    public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
    [OriginalReleaseVer(Version = "R2.8.0")]
    public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
	}
	/// <summary>
	/// Choices for the AC_ACCPKGID setting. It has fourteen fields but only eight distinct codes:
	/// 0, 1, 2, 3, 4, 5, 12 and 13. Codes 0 (DEFAULT) and 4 (REMOTE) have one name each. Codes 1,
	/// 2, 3, 5, 12 and 13 each have two names, one in the short-spelled group and one in the
	/// long-spelled group below. Codes 6 to 11 have no entry at all.
	/// </summary>
	[System.Serializable]
	public static class AC_ACCPKGID_Lov
	{
    /// <summary>
    /// DEFAULT is the only entry with code 0. Like the other lists, no field holds null, so null
    /// never matches an entry.
    /// </summary>
    public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);
    public static readonly KeyValuePair<string, int?> PHNPATCH = new KeyValuePair<string, int?>("PHNPATCH", 1);
    public static readonly KeyValuePair<string, int?> PUBLCADDRSWBOX = new KeyValuePair<string, int?>("PUBLCADDRSWBOX", 2);
    public static readonly KeyValuePair<string, int?> PUBLCADDRRAD = new KeyValuePair<string, int?>("PUBLCADDRRAD", 3);
    public static readonly KeyValuePair<string, int?> REMOTE = new KeyValuePair<string, int?>("REMOTE", 4);
    public static readonly KeyValuePair<string, int?> PAGINGENCDR = new KeyValuePair<string, int?>("PAGINGENCDR", 5);
    public static readonly KeyValuePair<string, int?> CHANNSTEERING = new KeyValuePair<string, int?>("CHANNSTEERING", 12);
    public static readonly KeyValuePair<string, int?> CESDATATERMNL = new KeyValuePair<string, int?>("CESDATATERMNL", 13);
    /// <summary>
    /// From here on, each field repeats a code already used above, under a different key. For
    /// example, value 1 matches both PHNPATCH and PHONEPATCH, and value 12 matches both
    /// CHANNSTEERING and CHANNELSTEERING. Looking up a code by name is unambiguous, but mapping a
    /// code back to one name is not. Adding every field's Value as a key to a Dictionary with Add
    /// throws ArgumentException when the second 1 is reached.
    /// </summary>
    public static readonly KeyValuePair<string, int?> PHONEPATCH = new KeyValuePair<string, int?>("PHONEPATCH", 1);
    public static readonly KeyValuePair<string, int?> PUBLICADDRESSSWBOX = new KeyValuePair<string, int?>("PUBLICADDRESSSWBOX", 2);
    public static readonly KeyValuePair<string, int?> PUBLICADDRESSRADIO = new KeyValuePair<string, int?>("PUBLICADDRESSRADIO", 3);
    public static readonly KeyValuePair<string, int?> PAGINGENCODER = new KeyValuePair<string, int?>("PAGINGENCODER", 5);
    public static readonly KeyValuePair<string, int?> CHANNELSTEERING = new KeyValuePair<string, int?>("CHANNELSTEERING", 12);
    public static readonly KeyValuePair<string, int?> CESDATATERMINAL = new KeyValuePair<string, int?>("CESDATATERMINAL", 13);
	}
	/// <summary>
	/// Level choices for AC_GPIO9AL: LOW is 0 and HIGH is 1, with no other entries. Any other code,
	/// or null, matches neither.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO9AL_Lov
	{
    public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
    public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
	}
	/// <summary>
	/// Level choices for AC_GPIO11AL, identical to AC_GPIO9AL_Lov: LOW is 0 and HIGH is 1.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO11AL_Lov
	{
    public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
    public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
	}
	/// <summary>
	/// Level choices for AC_GPIO12AL, identical to the other two level lists: LOW is 0 and HIGH is
	/// 1. As with the function lists, the three are separate classes, so editing one leaves the
	/// others unchanged.
	/// </summary>
	[System.Serializable]
	public static class AC_GPIO12AL_Lov
	{
    public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
    public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
	}
	/// <summary>
	/// Choices for the RS_RGNID setting. Codes 0 through 5 are contiguous, one name each, followed
	/// by a single entry at 255. Each key string matches its field name exactly.
	/// </summary>
	[System.Serializable]
	public static class RS_RGNID_Lov
	{
    public static readonly KeyValuePair<string, int?> SUPERTANAPA = new KeyValuePair<string, int?>("SUPERTANAPA", 0);
    public static readonly KeyValuePair<string, int?> NA = new KeyValuePair<string, int?>("NA", 1);
    public static readonly KeyValuePair<string, int?> LA = new KeyValuePair<string, int?>("LA", 2);
    public static readonly KeyValuePair<string, int?> EMEA = new KeyValuePair<string, int?>("EMEA", 3);
    public static readonly KeyValuePair<string, int?> AS = new KeyValuePair<string, int?>("AS", 4);
    public static readonly KeyValuePair<string, int?> FEDERAL = new KeyValuePair<string, int?>("FEDERAL", 5);
    /// <summary>
    /// CPSUNPROGMMBLE has code 255, so codes 6 through 254 have no entry in this list. A range
    /// check such as Value &lt;= 5 covers every other entry but leaves this one out. Sorting by
    /// Value puts it last, after FEDERAL (5).
    /// </summary>
    public static readonly KeyValuePair<string, int?> CPSUNPROGMMBLE = new KeyValuePair<string, int?>("CPSUNPROGMMBLE", 255);
	}
}
