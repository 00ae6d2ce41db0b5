/*
 * Defines a fixed set of named integer codes. Each code is held as a read-only pair whose Key
 * matches the field name and whose Value is the code. Callers read the fields directly. Nothing
 * here builds a collection, maps a number back to a name, or checks for repeats. Declaration order
 * does not follow numeric order, and several codes are shared, so any lookup by number must decide
 * which name wins. KeyValuePair is a struct with read-only Key and Value, so no caller can change
 * an entry through these fields.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using BL.Constructor.Interface;

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The class is static and holds only static readonly fields, so it has no instances and no
    /// state beyond these values, which are set once when the type is first used.
    /// </summary>
    [Serializable]
    public static class AC_GPIO6FS_Lov
    {
        /// <summary>
        /// The Value type is a nullable int, yet every entry in the class has a non-null code. Code
        /// 0 here is a real entry, so a caller treating 0 as "no value" would still be matching
        /// this name.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);

        /// <summary>
        /// Code 1 is also used by EXTPTT further down, so converting the number 1 back to a name
        /// yields two candidates.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT", 1);

        public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT", 2);

        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);

        public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", 5);

        public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", 7);

        public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);

        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);

        /// <summary>
        /// The channel selection entries run from 11 to 15 in step with their suffix, but the sixth
        /// one leaves that run and takes 39.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);

        public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);

        public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);

        public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);

        public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);

        /// <summary>
        /// Code 39 is shared with TRANSMITINHIBIT and WIRELINEMUTE, giving three names for one
        /// number. Comparing whole pairs rather than bare values keeps them apart, since their Key
        /// text differs.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);

        public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", 16);

        public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", 25);

        public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);

        public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);

        public static readonly KeyValuePair<string, int?> CLEARTOSEND = new KeyValuePair<string, int?>("CLEARTOSEND", 35);

        public static readonly KeyValuePair<string, int?> TRANSMITINHIBIT = new KeyValuePair<string, int?>("TRANSMITINHIBIT", 39);

        /// <summary>
        /// The five numbered entries take 41 to 45. No entry uses 40, which would sit between 39
        /// and 41.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 41);

        public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 42);

        public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 43);

        public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", 44);

        public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", 45);

        /// <summary>
        /// The generic inputs take 46 to 51, and the generic outputs follow directly at 52 to 57.
        /// So input n maps to 45 plus n and output n to 51 plus n; for example, GENERICOUTPUT3 is
        /// 51 + 3 = 54.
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
        /// From here the codes fill gaps left by the entries above: 3 lies between 2 and 4, and 17
        /// to 24 follow REQSTSEND at 16 and stop before DATAREVERT at 25. No entry in the class is
        /// assigned 6, 10 or 26 to 32.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);

        public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);

        public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);

        public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);

        public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);

        public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);

        public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);

        public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);

        /// <summary>
        /// Codes 36 to 38 sit between CLEARTOSEND at 35 and the shared code 39.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);

        public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);

        public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);

        /// <summary>
        /// This is the third name for code 39, after CHANNELSEL6 and TRANSMITINHIBIT.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", 39);

        /// <summary>
        /// Shares code 1 with EXTMICPTT. The two pairs still compare unequal because their keys
        /// differ, even though their values match.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);

        /// <summary>
        /// The entries from here continue the numbering past the generic outputs at 57: 58 to 64
        /// here, then 65 to 72 below, though not in declaration order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SLT5DECOPCTRL = new KeyValuePair<string, int?>("SLT5DECOPCTRL", 58);

        public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", 59);

        public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", 60);

        public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", 61);

        public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", 62);

        public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", 63);

        public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", 64);

        /// <summary>
        /// Code 20 fills the one gap left in the 17 to 24 run above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IGNTIONSENSE = new KeyValuePair<string, int?>("IGNTIONSENSE", 20);

        /// <summary>
        /// The four wireline entries take 66 to 69 in a row, apart from WIRELINEMUTE, which uses
        /// 39.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);

        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);

        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);

        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);

        /// <summary>
        /// The attribute comes from the BL.Constructor.Interface namespace imported above. Only a
        /// few entries carry it, and it does not change the Key or Value of the pair.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);

        /// <summary>
        /// Code 65 is declared after 70, yet it sits between SELCALL6 at 64 and WIRELINEMUTEOUTPUT
        /// at 66, completing the run from 58 to 72.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RESPONSEINHIBIT = new KeyValuePair<string, int?>("RESPONSEINHIBIT", 65);

        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);

        /// <summary>
        /// This entry holds 72, the highest code in the class. The two site slot sync entries take
        /// the consecutive codes 71 and 72.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
