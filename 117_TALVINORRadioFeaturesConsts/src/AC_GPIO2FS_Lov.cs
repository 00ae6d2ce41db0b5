/*
 * Declares a fixed list of named integer codes for GPIO functions, each as a public static
 * readonly pair whose Key is a name string and whose Value is a nullable int. Each Key repeats its
 * field's name exactly, so renaming a field without its string makes the two differ. Codes are not
 * unique: 1, 38 and 39 each appear on more than one entry. So looking up a name from a number
 * alone cannot pick a single entry. The only use of the imported namespace is the release
 * attribute on a few fields.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The class holds no instance state; every pair is built once when the type initializes and
    /// cannot be reassigned afterwards.
    /// </summary>
    [Serializable]
    public static class AC_GPIO2FS_Lov
    {
        /// <summary>
        /// Value is typed int? but every entry here sets a number. A null Value (and null Key)
        /// comes only from default(KeyValuePair&lt;string, int?&gt;), never from this list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
        /// <summary>
        /// Shares code 1 with EXTPTT, declared further down, so any map keyed by Value would
        /// collide on these two.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT", 1);
        public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT", 2);
        /// <summary>
        /// Code 3 is taken by RPTKDWN, declared later, and no entry uses 6, 10, 20 or 26 through
        /// 31.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
        public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", 5);
        public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", 7);
        public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);
        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
        /// <summary>
        /// CHANNELSEL1 to CHANNELSEL5 run contiguously: CHANNELSEL n has code 10 + n, so
        /// CHANNELSEL4 is 10 + 4 = 14.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
        public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
        public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
        public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
        public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
        /// <summary>
        /// Breaks the 11–15 run. Code 39 is also held by TRANSMITINHIBIT and WIRELINEMUTE, so three
        /// names share one number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
        public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", 16);
        public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", 25);
        public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
        public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
        public static readonly KeyValuePair<string, int?> CLEARTOSEND = new KeyValuePair<string, int?>("CLEARTOSEND", 35);
        /// <summary>
        /// Shares code 38 with ACPWRFAILURE.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MBPTT = new KeyValuePair<string, int?>("MBPTT", 38);
        public static readonly KeyValuePair<string, int?> TRANSMITINHIBIT = new KeyValuePair<string, int?>("TRANSMITINHIBIT", 39);
        /// <summary>
        /// TLMTRYVIO n has code 40 + n, for example TLMTRYVIO3 = 40 + 3 = 43, covering 41 to 45.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 41);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 42);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 43);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", 44);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", 45);
        /// <summary>
        /// Generic inputs and outputs form one block from 46 to 57: GENERICINPUT n is 45 + n and
        /// GENERICOUTPUT n is 51 + n. For n = 3 that gives 48 and 54.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT1 = new KeyValuePair<string, int?>("GENERICINPUT1", 46);
        public static readonly KeyValuePair<string, int?> GENERICINPUT2 = new KeyValuePair<string, int?>("GENERICINPUT2", 47);
        public static readonly KeyValuePair<string, int?> GENERICINPUT3 = new KeyValuePair<string, int?>("GENERICINPUT3", 48);
        public static readonly KeyValuePair<string, int?> GENERICINPUT4 = new KeyValuePair<string, int?>("GENERICINPUT4", 49);
        public static readonly KeyValuePair<string, int?> GENERICINPUT5 = new KeyValuePair<string, int?>("GENERICINPUT5", 50);
        public static readonly KeyValuePair<string, int?> GENERICINPUT6 = new KeyValuePair<string, int?>("GENERICINPUT6", 51);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", 52);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", 53);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", 54);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT4 = new KeyValuePair<string, int?>("GENERICOUTPUT4", 55);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT5 = new KeyValuePair<string, int?>("GENERICOUTPUT5", 56);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT6 = new KeyValuePair<string, int?>("GENERICOUTPUT6", 57);
        /// <summary>
        /// Entries from here fill codes below 40 that the list above skipped (3, 17–19, 21–24,
        /// 36–37), plus repeats of 38 and 39.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
        public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
        public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);
        public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);
        public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);
        public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);
        public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);
        public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);
        public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
        public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
        public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
        public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", 39);
        /// <summary>
        /// Same code as EXTMICPTT; the two differ only by Key.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
        /// <summary>
        /// SLT5DECOPCTRL at 58 starts the run that SELCALL1 to SELCALL6 continue. SELCALL n is 58 +
        /// n, so SELCALL6 = 64.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SLT5DECOPCTRL = new KeyValuePair<string, int?>("SLT5DECOPCTRL", 58);
        public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", 59);
        public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", 60);
        public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", 61);
        public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", 62);
        public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", 63);
        public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", 64);
        /// <summary>
        /// Codes 32 and 40 fill the last gaps between 32 and 45.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTALRMHRNLGTS = new KeyValuePair<string, int?>("EXTALRMHRNLGTS", 32);
        public static readonly KeyValuePair<string, int?> INTERNALRELAY = new KeyValuePair<string, int?>("INTERNALRELAY", 40);
        /// <summary>
        /// The four WIRELINE entries take consecutive codes 66 to 69.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
        /// <summary>
        /// The attribute type comes from the imported namespace and is attached to only three
        /// fields; the pair itself is unaffected by it.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
        /// <summary>
        /// Declared after code 70 although its own code is 65, so declaration order does not follow
        /// code order. Anything needing entries ordered by code must sort on Value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RESPONSEINHIBIT = new KeyValuePair<string, int?>("RESPONSEINHIBIT", 65);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
        /// <summary>
        /// Code 72 is the highest in the list. A new entry picking the next free number past the
        /// top would use 73, while 6, 10, 20 and 26–31 remain unused below.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
