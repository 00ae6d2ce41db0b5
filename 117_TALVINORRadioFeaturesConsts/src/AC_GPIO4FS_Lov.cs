/*
 * Holds a fixed list of named numeric codes as static read-only KeyValuePair fields. Each Key
 * repeats its field's name as text, and each Value is that entry's integer code. Callers read the
 * fields directly, since the class has no methods. Because KeyValuePair is a struct with read-only
 * Key and Value, reading a field cannot alter the stored entry. Every Value is set and none is
 * null, even though the type allows null. Codes are not unique and fields are not declared in
 * numeric order, so code that maps numbers back to names must handle repeats.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{

    /// <summary>
    /// The class is static, so it cannot be instantiated. Its fields are set by the type's static
    /// initialiser before any of them is first read.
    /// </summary>
    [Serializable]
    public static class AC_GPIO4FS_Lov
    {
        /// <summary>
        /// Code 0 is the unassigned entry. The other entries here range from 1 to 72 with gaps; for
        /// example, no entry has 6 or 51.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
        /// <summary>
        /// The TLMTRYVIO run uses 40 plus its suffix, so TLMTRYVIO3 is 43. The fourth and fifth
        /// entries of this run are declared further down, at 44 and 45.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 41);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 42);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 43);
        /// <summary>
        /// GENERICINPUT n maps to 45 + n; for example, GENERICINPUT3 is 48. GENERICINPUT4 and
        /// GENERICINPUT5 (49 and 50) appear later in the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT1 = new KeyValuePair<string, int?>("GENERICINPUT1", 46);
        public static readonly KeyValuePair<string, int?> GENERICINPUT2 = new KeyValuePair<string, int?>("GENERICINPUT2", 47);
        public static readonly KeyValuePair<string, int?> GENERICINPUT3 = new KeyValuePair<string, int?>("GENERICINPUT3", 48);
        /// <summary>
        /// GENERICOUTPUT n maps to 51 + n; for example, GENERICOUTPUT2 is 53, so this run starts
        /// after the unused 51. Numbers 4 and 5 (55 and 56) are declared later.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", 52);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", 53);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", 54);
        public static readonly KeyValuePair<string, int?> EXTEMRGSWTCH = new KeyValuePair<string, int?>("EXTEMRGSWTCH", 10);
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
        /// <summary>
        /// CHANNELSEL1 to CHANNELSEL5 take 10 + n, that is 11 to 15. CHANNELSEL6, declared below,
        /// does not follow this and takes 39 instead of 16, which REQSTSEND already uses.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);
        public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);
        public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);
        public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);
        public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);
        public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);
        public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);
        public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);
        public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);
        public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);
        /// <summary>
        /// This entry shares code 1 with EXTPTT, so a lookup from number to name cannot tell these
        /// two entries apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT", 1);
        public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT", 2);
        public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", 5);
        public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", 7);
        public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);
        public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", 16);
        public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
        public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", 25);
        public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
        public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
        public static readonly KeyValuePair<string, int?> CLEARTOSEND = new KeyValuePair<string, int?>("CLEARTOSEND", 35);
        public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
        public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
        public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
        /// <summary>
        /// This entry shares code 38 with ACPWRFAILURE above, so a reverse lookup of 38 is
        /// ambiguous in the same way.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MBPTT = new KeyValuePair<string, int?>("MBPTT", 38);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", 44);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", 45);
        public static readonly KeyValuePair<string, int?> GENERICINPUT4 = new KeyValuePair<string, int?>("GENERICINPUT4", 49);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT4 = new KeyValuePair<string, int?>("GENERICOUTPUT4", 55);
        public static readonly KeyValuePair<string, int?> SLT5DECOPCTRL = new KeyValuePair<string, int?>("SLT5DECOPCTRL", 58);
        /// <summary>
        /// SELCALL n maps to 58 + n, giving 59 for SELCALL1 through 64 for SELCALL6, directly after
        /// SLT5DECOPCTRL at 58.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", 59);
        public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", 60);
        public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", 61);
        public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", 62);
        public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", 63);
        public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", 64);
        public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
        /// <summary>
        /// 39 is the only CHANNELSEL code outside the 11 to 15 run.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
        public static readonly KeyValuePair<string, int?> GENERICINPUT5 = new KeyValuePair<string, int?>("GENERICINPUT5", 50);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT5 = new KeyValuePair<string, int?>("GENERICOUTPUT5", 56);
        /// <summary>
        /// The four WIRELINE entries take the consecutive codes 66 to 69, and no entry in the class
        /// uses 65.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
        /// <summary>
        /// The OriginalReleaseVer attribute is the only thing here taken from
        /// BL.Constructor.Interface. It is attached only to the last three fields; their Key and
        /// Value are set the same way as the others.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
