/*
 * Holds another list of named numeric codes as static read-only KeyValuePair fields, where each
 * Key repeats the field's name and each Value is a non-null integer. Every name it shares with
 * AC_GPIO4FS_Lov carries the same number as it does there, so the two lists agree where they
 * overlap. It adds IGNTIONSENSE and WIRELINEMUTE, which that list lacks. It leaves out several
 * runs that list has, such as the TLMTRYVIO, GENERICINPUT, GENERICOUTPUT and SELCALL entries.
 */
using BL.Constructor.Interface;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{

    [Serializable]
    public static class AC_GPIO5FS_Lov
    {
        /// <summary>
        /// This entry is declared ahead of UNASSIGNED. Field order has no effect on the codes,
        /// which each initialiser fixes, and no other entry in either list uses 20.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IGNTIONSENSE = new KeyValuePair<string, int?>("IGNTIONSENSE", 20);
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
        /// <summary>
        /// CHANNELSEL1 to CHANNELSEL5 follow 10 + n, giving 11 to 15, while CHANNELSEL6 jumps to
        /// 39, the same as in AC_GPIO4FS_Lov.
        /// </summary>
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
        /// <summary>
        /// This entry shares code 39 with CHANNELSEL6, so mapping 39 back to a name is ambiguous in
        /// this list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", 39);
        public static readonly KeyValuePair<string, int?> EXTEMRGSWTCH = new KeyValuePair<string, int?>("EXTEMRGSWTCH", 10);
        /// <summary>
        /// The WIRELINE entries keep the codes 66 to 69 used by the matching names in
        /// AC_GPIO4FS_Lov.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
        /// <summary>
        /// These three attributed fields are the only use of BL.Constructor.Interface in this file,
        /// and they take 70 to 72 as in AC_GPIO4FS_Lov.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
