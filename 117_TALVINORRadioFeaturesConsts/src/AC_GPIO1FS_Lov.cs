/*
 * Catalogs the named functions that can be picked for one setting, each as a static readonly pair
 * of a string key equal to its field name and an int? number. The entries are not sorted by number
 * and the numbers leave gaps, so an entry must be found by field or key, never by position. Three
 * late entries carry an attribute that adds metadata only and leaves their values unchanged.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;


namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AC_GPIO1FS_Lov
    {
        /// <summary>
        /// UNASSIGNED holds 0, the lowest number here; every other entry in this class is positive.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);
        /// <summary>
        /// The three TLMTRYVIO entries take 41 to 43; no entry in this class uses 44 or 45.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 41);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 42);
        public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 43);
        /// <summary>
        /// GENERICINPUT1 to 3 use 46 to 48, and inputs 4 to 6 further down use 49 to 51, so the six
        /// inputs form one unbroken run from 46 to 51.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT1 = new KeyValuePair<string, int?>("GENERICINPUT1", 46);
        public static readonly KeyValuePair<string, int?> GENERICINPUT2 = new KeyValuePair<string, int?>("GENERICINPUT2", 47);
        public static readonly KeyValuePair<string, int?> GENERICINPUT3 = new KeyValuePair<string, int?>("GENERICINPUT3", 48);
        /// <summary>
        /// GENERICOUTPUT1 to 3 use 52 to 54, directly after the six input numbers.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", 52);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", 53);
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", 54);
        /// <summary>
        /// EXTMICPTT takes 1, and EXTPTT further down also takes 1, so a number alone does not
        /// identify one key.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT", 1);
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);
        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);
        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);
        /// <summary>
        /// CHANNELSEL1 to 4 are 11 to 14 and CHANNELSEL5 below is 15, but CHANNELSEL6 is 39, so a
        /// channel's number cannot be worked out as a base plus its index.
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
        public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);
        public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);
        public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);
        public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);
        public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);
        /// <summary>
        /// MBPTT takes 38, the same number as ACPWRFAILURE just above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MBPTT = new KeyValuePair<string, int?>("MBPTT", 38);
        /// <summary>
        /// From here the entries drop back to low numbers (2, 5, 7, 8) that the first block left
        /// free.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT", 2);
        public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", 5);
        public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", 7);
        public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);
        public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);
        public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);
        /// <summary>
        /// REQSTSEND and ANTENNARELAY take 16 and 17, which fall between CHANNELSEL5 at 15 and
        /// RPTMAJALARM at 18.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", 16);
        public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);
        public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", 25);
        public static readonly KeyValuePair<string, int?> GENERICINPUT4 = new KeyValuePair<string, int?>("GENERICINPUT4", 49);
        public static readonly KeyValuePair<string, int?> GENERICINPUT5 = new KeyValuePair<string, int?>("GENERICINPUT5", 50);
        public static readonly KeyValuePair<string, int?> GENERICINPUT6 = new KeyValuePair<string, int?>("GENERICINPUT6", 51);
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);
        /// <summary>
        /// The four WIRELINE entries run from 66 to 69, and the tagged entries below continue at 70
        /// to 72, so no entry uses 55 to 65.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);
        /// <summary>
        /// The attribute is written with its full namespace because this file has no using line for
        /// BL.Constructor.Interface.
        /// </summary>
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
