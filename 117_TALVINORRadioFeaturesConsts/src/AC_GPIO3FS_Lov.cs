using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This contains the various fixed feature settings possible for the
    /// AC-GPIO3 expanders.
    /// </summary>
    [Serializable()]
    public static class AC_GPIO3FS_Lov
    {
        /// <summary>
        /// Not assigned to a function
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 0);

        /// <summary>
        /// Transmit inhibit
        /// </summary>
        public static readonly KeyValuePair<string, int?> TRANSMITINHIBIT = new KeyValuePair<string, int?>("TRANSMITINHIBIT", 39);

        /// <summary>
        /// TLMTRYVIO1
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 41);

        /// <summary>
        /// TLMTRYVIO2
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 42);

        /// <summary>
        /// TLMTRYVIO3
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 43);

        /// <summary>
        /// GENERIC INPUT 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT1 = new KeyValuePair<string, int?>("GENERICINPUT1", 46);

        /// <summary>
        /// GENERIC INPUT 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT2 = new KeyValuePair<string, int?>("GENERICINPUT2", 47);

        /// <summary>
        /// GENERIC INPUT 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT3 = new KeyValuePair<string, int?>("GENERICINPUT3", 48);

        /// <summary>
        /// GENERIC OUTPUT 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT1 = new KeyValuePair<string, int?>("GENERICOUTPUT1", 52);

        /// <summary>
        /// GENERIC OUTPUT 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT2 = new KeyValuePair<string, int?>("GENERICOUTPUT2", 53);

        /// <summary>
        /// GENERIC OUTPUT 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT3 = new KeyValuePair<string, int?>("GENERICOUTPUT3", 54);

        /// <summary>
        /// EXTERNAL MIC. PTT.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICPTT = new KeyValuePair<string, int?>("EXTMICPTT", 1);

        /// <summary>
        /// REPEATER KEYDOWN
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTKDWN = new KeyValuePair<string, int?>("RPTKDWN", 3);

        /// <summary>
        /// UHF TX SYSTEM PLL LIVENESS DETECT
        /// </summary>
        public static readonly KeyValuePair<string, int?> TXPLINHBT = new KeyValuePair<string, int?>("TXPLINHBT", 4);

        /// <summary>
        /// SWITCH MONITOR KNOCKDOWN
        /// </summary>
        public static readonly KeyValuePair<string, int?> MONITOR = new KeyValuePair<string, int?>("MONITOR", 9);

        /// <summary>
        /// CHANNEL SELECT BIT ONE
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL1 = new KeyValuePair<string, int?>("CHANNELSEL1", 11);

        /// <summary>
        /// CHANNEL SELECT BIT TWO
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL2 = new KeyValuePair<string, int?>("CHANNELSEL2", 12);

        /// <summary>
        /// CHANNEL SELECT BIT THREE
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL3 = new KeyValuePair<string, int?>("CHANNELSEL3", 13);

        /// <summary>
        /// CHANNEL SELECT BIT FOUR.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL4 = new KeyValuePair<string, int?>("CHANNELSEL4", 14);

        /// <summary>
        /// ANTENNA RELAY DRIVER.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ANTENNARELAY = new KeyValuePair<string, int?>("ANTENNARELAY", 17);

        /// <summary>
        /// REPEATER MAJOR ALARM INPUT.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTMAJALARM = new KeyValuePair<string, int?>("RPTMAJALARM", 18);

        /// <summary>
        /// REPEATER MINOR ALARM INPUT.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTMINALARM = new KeyValuePair<string, int?>("RPTMINALARM", 19);

        /// <summary>
        /// REPEATER DISABLE
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPEATERDISABLE = new KeyValuePair<string, int?>("REPEATERDISABLE", 21);

        /// <summary>
        /// REPEATER RESET
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPEATERRESET = new KeyValuePair<string, int?>("REPEATERRESET", 22);

        /// <summary>
        /// REPEATER TX POWER LEVEL CHANGE
        /// </summary>
        public static readonly KeyValuePair<string, int?> RPTTXPWLEVCHANGE = new KeyValuePair<string, int?>("RPTTXPWLEVCHANGE", 23);

        /// <summary>
        /// FCC TYPE TWO TRUNKING MONITOR
        /// </summary>
        public static readonly KeyValuePair<string, int?> FCCTYPE2MONTR = new KeyValuePair<string, int?>("FCCTYPE2MONTR", 24);

        /// <summary>
        /// CSQ SQUELCH DETECT
        /// </summary>
        public static readonly KeyValuePair<string, int?> CSQDETECT = new KeyValuePair<string, int?>("CSQDETECT", 33);

        /// <summary>
        /// RADIO PILOT TONE AND SITE LOCKED-IN DETECT
        /// </summary>
        public static readonly KeyValuePair<string, int?> PLTLKGRPDETECT = new KeyValuePair<string, int?>("PLTLKGRPDETECT", 34);

        /// <summary>
        /// NEW FLEET KNOCKDOWN
        /// </summary>
        public static readonly KeyValuePair<string, int?> NFLKNOCKDOWN = new KeyValuePair<string, int?>("NFLKNOCKDOWN", 36);

        /// <summary>
        /// CARRIER OPERATED RELAY CORED
        /// </summary>
        public static readonly KeyValuePair<string, int?> COR = new KeyValuePair<string, int?>("COR", 37);

        /// <summary>
        /// AC POWER FAILURE
        /// </summary>
        public static readonly KeyValuePair<string, int?> ACPWRFAILURE = new KeyValuePair<string, int?>("ACPWRFAILURE", 38);

        /// <summary>
        /// WIRELINE MUTE
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTE = new KeyValuePair<string, int?>("WIRELINEMUTE", 39);

        /// <summary>
        /// DATA PTT
        /// </summary>
        public static readonly KeyValuePair<string, int?> DATAPTT = new KeyValuePair<string, int?>("DATAPTT", 2);

        /// <summary>
        /// TOC REV BURST DISABLE
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOCREVBRSTDSBLE = new KeyValuePair<string, int?>("TOCREVBRSTDSBLE", 5);

        /// <summary>
        /// RECEIVER AUDIO MUTE
        /// </summary>
        public static readonly KeyValuePair<string, int?> RXAUDIOMUTE = new KeyValuePair<string, int?>("RXAUDIOMUTE", 7);

        /// <summary>
        /// EXT MICROPHONE OFF HOOK
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTMICOFFHOOK = new KeyValuePair<string, int?>("EXTMICOFFHOOK", 8);

        /// <summary>
        /// Select Channel about 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL5 = new KeyValuePair<string, int?>("CHANNELSEL5", 15);

        /// <summary>
        /// CHANNEL Select about 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELSEL6 = new KeyValuePair<string, int?>("CHANNELSEL6", 39);

        /// <summary>
        /// REQUEST TO SEND
        /// </summary>
        public static readonly KeyValuePair<string, int?> REQSTSEND = new KeyValuePair<string, int?>("REQSTSEND", 16);

        /// <summary>
        /// DATA REVERT 
        /// </summary>
        public static readonly KeyValuePair<string, int?> DATAREVERT = new KeyValuePair<string, int?>("DATAREVERT", 25);

        /// <summary>
        /// CLEAR TO SEND
        /// </summary>
        public static readonly KeyValuePair<string, int?> CLEARTOSEND = new KeyValuePair<string, int?>("CLEARTOSEND", 35);

        /// <summary>
        /// TLMTRYVIO4
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", 44);

        /// <summary>
        /// TLMTRYVIO5
        /// </summary>
        public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", 45);

        /// <summary>
        /// GENERIC INPUT 4
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT4 = new KeyValuePair<string, int?>("GENERICINPUT4", 49);

        /// <summary>
        /// GENERIC INPUT 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT5 = new KeyValuePair<string, int?>("GENERICINPUT5", 50);

        /// <summary>
        /// GENERIC INPUT 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICINPUT6 = new KeyValuePair<string, int?>("GENERICINPUT6", 51);

        /// <summary>
        /// GENERIC OUTPUT 4
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT4 = new KeyValuePair<string, int?>("GENERICOUTPUT4", 55);

        /// <summary>
        /// GENERIC OUTPUT 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT5 = new KeyValuePair<string, int?>("GENERICOUTPUT5", 56);

        /// <summary>
        /// GENERIC OUTPUT 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> GENERICOUTPUT6 = new KeyValuePair<string, int?>("GENERICOUTPUT6", 57);

        /// <summary>
        /// EXTERNAL PTT
        /// </summary>
        public static readonly KeyValuePair<string, int?> EXTPTT = new KeyValuePair<string, int?>("EXTPTT", 1);

        /// <summary>
        /// 5T3 / DECODER CONTROL
        /// </summary>
        public static readonly KeyValuePair<string, int?> SLT5DECOPCTRL = new KeyValuePair<string, int?>("SLT5DECOPCTRL", 58);

        /// <summary>
        /// SELCALL 1
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL1 = new KeyValuePair<string, int?>("SELCALL1", 59);

        /// <summary>
        /// SELCALL 2
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL2 = new KeyValuePair<string, int?>("SELCALL2", 60);

        /// <summary>
        /// SELCALL 3
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL3 = new KeyValuePair<string, int?>("SELCALL3", 61);

        /// <summary>
        /// SELCALL 4
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL4 = new KeyValuePair<string, int?>("SELCALL4", 62);

        /// <summary>
        /// SELCALL 5
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL5 = new KeyValuePair<string, int?>("SELCALL5", 63);

        /// <summary>
        /// SELCALL 6
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCALL6 = new KeyValuePair<string, int?>("SELCALL6", 64);

        /// <summary>
        /// WIRELINEMUTE OUTPUT
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEOUTPUT = new KeyValuePair<string, int?>("WIRELINEMUTEOUTPUT", 66);

        /// <summary>
        /// WIRELINEMUTE INPUT
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEMUTEINPUT = new KeyValuePair<string, int?>("WIRELINEMUTEINPUT", 67);

        /// <summary>
        /// WIRELINEEXTERNALPTT
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALPTT = new KeyValuePair<string, int?>("WIRELINEEXTERNALPTT", 68);

        /// <summary>
        /// WIRELINEEXTERNALCOR
        /// </summary>
        public static readonly KeyValuePair<string, int?> WIRELINEEXTERNALCOR = new KeyValuePair<string, int?>("WIRELINEEXTERNALCOR", 69);

        /// <summary>
        /// Transmit Receive Switch
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TRSWITCH = new KeyValuePair<string, int?>("TRSWITCH", 70);
        /// <summary>
        /// Response inhibit setting, code 65. This code fills the slot between SELCALL6 (64) and
        /// WIRELINEMUTEOUTPUT (66), although the field sits after TRSWITCH (70). Each field is
        /// built on its own, with no reference to another, so its place in the class does not
        /// change its value. Some codes in this class are shared by more than one name, for example
        /// 1 and 39, so going from a code number back to a name may not give a single answer.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RESPONSEINHIBIT = new KeyValuePair<string, int?>("RESPONSEINHIBIT", 65);

        /// <summary>
        /// Site Slot Sync Pulse Output
        /// </summary>
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCOUTPUT = new KeyValuePair<string, int?>("SITESLOTSYNCOUTPUT", 71);

        /// <summary>
        /// Site Slot Sync Pulse Input
        /// </summary>
        [OriginalReleaseVer(Version = "R2.8.0")]
        public static readonly KeyValuePair<string, int?> SITESLOTSYNCINPUT = new KeyValuePair<string, int?>("SITESLOTSYNCINPUT", 72);
    }
}
