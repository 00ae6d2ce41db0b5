/*
 * Holds the fixed string tokens used as choice values for accessory settings, one public constant
 * per choice, each value spelled exactly like its identifier. The class has no state or methods,
 * so callers assign or compare these strings directly. Because they are const, their values are
 * copied into any calling assembly at compile time, and changing one means rebuilding its users.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of the Accessories Share Choice Values
    /// </summary>
    [Serializable]

    public static class AccessoriesShareChoices
    {
        /// <summary>
        /// INPUT and OUTPUT form a direction pair, and LOW and HIGH below form a level pair; each
        /// is a separate string, so a setting holds one of them at a time.
        /// </summary>
        public const string INPUT = "INPUT";

        public const string OUTPUT = "OUTPUT";

        public const string LOW = "LOW";

        public const string HIGH = "HIGH";

        public const string UNASSIGNED = "UNASSIGNED";

        /// <summary>
        /// Numbered series are split across the class: TLMTRYVIO1 to 3 continue as 4 and 5 further
        /// down, and GENERICINPUT and GENERICOUTPUT resume at 4 to 6, so search the whole class
        /// before adding a number.
        /// </summary>
        public const string TLMTRYVIO1 = "TLMTRYVIO1";

        public const string TLMTRYVIO2 = "TLMTRYVIO2";

        public const string TLMTRYVIO3 = "TLMTRYVIO3";

        public const string GENERICINPUT1 = "GENERICINPUT1";

        public const string GENERICINPUT2 = "GENERICINPUT2";

        public const string GENERICINPUT3 = "GENERICINPUT3";

        public const string GENERICOUTPUT1 = "GENERICOUTPUT1";

        public const string GENERICOUTPUT2 = "GENERICOUTPUT2";

        public const string GENERICOUTPUT3 = "GENERICOUTPUT3";

        public const string EXTMICPTT = "EXTMICPTT";

        public const string RPTKDWN = "RPTKDWN";

        public const string TXPLINHBT = "TXPLINHBT";

        public const string MONITOR = "MONITOR";

        public const string CHANNELSEL1 = "CHANNELSEL1";

        public const string CHANNELSEL2 = "CHANNELSEL2";

        public const string CHANNELSEL3 = "CHANNELSEL3";

        public const string CHANNELSEL4 = "CHANNELSEL4";

        public const string REPEATERDISABLE = "REPEATERDISABLE";

        public const string REPEATERRESET = "REPEATERRESET";

        public const string RPTTXPWLEVCHANGE = "RPTTXPWLEVCHANGE";

        public const string FCCTYPE2MONTR = "FCCTYPE2MONTR";

        public const string NFLKNOCKDOWN = "NFLKNOCKDOWN";

        public const string DATAPTT = "DATAPTT";

        public const string TOCREVBRSTDSBLE = "TOCREVBRSTDSBLE";

        public const string RXAUDIOMUTE = "RXAUDIOMUTE";

        public const string EXTMICOFFHOOK = "EXTMICOFFHOOK";

        /// <summary>
        /// CHANNELSEL5 and 6 continue the CHANNELSEL1 to 4 series above; the numeric suffix is part
        /// of the value, so CHANNELSEL5 is the string "CHANNELSEL5".
        /// </summary>
        public const string CHANNELSEL5 = "CHANNELSEL5";

        public const string CHANNELSEL6 = "CHANNELSEL6";

        public const string REQSTSEND = "REQSTSEND";

        public const string DATAREVERT = "DATAREVERT";

        public const string GENERICINPUT4 = "GENERICINPUT4";

        public const string GENERICINPUT5 = "GENERICINPUT5";

        public const string GENERICINPUT6 = "GENERICINPUT6";

        public const string EXTPTT = "EXTPTT";

        public const string CSQDETECT = "CSQDETECT";

        public const string PLTLKGRPDETECT = "PLTLKGRPDETECT";

        public const string CLEARTOSEND = "CLEARTOSEND";

        public const string TLMTRYVIO4 = "TLMTRYVIO4";

        public const string TLMTRYVIO5 = "TLMTRYVIO5";

        public const string GENERICOUTPUT4 = "GENERICOUTPUT4";

        public const string GENERICOUTPUT5 = "GENERICOUTPUT5";

        public const string GENERICOUTPUT6 = "GENERICOUTPUT6";

        public const string ANTENNARELAY = "ANTENNARELAY";

        public const string RPTMAJALARM = "RPTMAJALARM";

        public const string RPTMINALARM = "RPTMINALARM";

        public const string COR = "COR";

        /// <summary>
        /// WIRELINEMUTE is its own value, distinct from WIRELINEMUTEOUTPUT and WIRELINEMUTEINPUT
        /// below; a prefix match on it would also catch those two.
        /// </summary>
        public const string WIRELINEMUTE = "WIRELINEMUTE";

        public const string SLT5DECOPCTRL = "SLT5DECOPCTRL";

        /// <summary>
        /// SELCALL1 to SELCALL6 is the only numbered series declared here in one unbroken run.
        /// </summary>
        public const string SELCALL1 = "SELCALL1";

        public const string SELCALL2 = "SELCALL2";

        public const string SELCALL3 = "SELCALL3";

        public const string SELCALL4 = "SELCALL4";

        public const string SELCALL5 = "SELCALL5";

        public const string SELCALL6 = "SELCALL6";

        public const string EXTALRMHRNLGTS = "EXTALRMHRNLGTS";

        public const string INTERNALRELAY = "INTERNALRELAY";

        public const string EXTEMRGSWTCH = "EXTEMRGSWTCH";

        public const string IGNTIONSENSE = "IGNTIONSENSE";

        public const string WIRELINEMUTEOUTPUT = "WIRELINEMUTEOUTPUT";

        public const string WIRELINEMUTEINPUT = "WIRELINEMUTEINPUT";

        public const string WIRELINEEXTERNALPTT = "WIRELINEEXTERNALPTT";

        public const string WIRELINEEXTERNALCOR = "WIRELINEEXTERNALCOR";

        public const string TRANSMITINHIBIT = "TRANSMITINHIBIT";

        public const string RESPONSEINHIBIT = "RESPONSEINHIBIT";

        /// <summary>
        /// Declaration order carries no meaning, since each choice is a separate const.
        /// </summary>
        public const string TRSWITCH = "TRSWITCH";
    }
}
