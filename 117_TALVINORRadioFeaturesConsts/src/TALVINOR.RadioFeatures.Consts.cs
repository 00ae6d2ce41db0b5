using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// MenuOrderList.MenuType's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class MenuOrderList_MenuTypeEnum_Lov
    {
        /// <summary>
        /// Display Name: AUDIO (AUDIO)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> AUDIO = new KeyValuePair<string, Nullable<int>>("AUDIO", 0);

        /// <summary>
        /// Display Name: BAT (BAT)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> BAT = new KeyValuePair<string, Nullable<int>>("BAT", 1);

        /// <summary>
        /// Display Name: BT (BT)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> BT = new KeyValuePair<string, Nullable<int>>("BT", 2);

        /// <summary>
        /// Display Name: CHLK (CHLK)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CHLK = new KeyValuePair<string, Nullable<int>>("CHLK", 3);

        /// <summary>
        /// Display Name: CHAN (CHAN)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CHAN = new KeyValuePair<string, Nullable<int>>("CHAN", 4);

        /// <summary>
        /// Display Name: CNTS (CNTS)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CNTS = new KeyValuePair<string, Nullable<int>>("CNTS", 5);

        /// <summary>
        /// Display Name: DIAL (DIAL)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> DIAL = new KeyValuePair<string, Nullable<int>>("DIAL", 6);

        /// <summary>
        /// Display Name: DIR (DIR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> DIR = new KeyValuePair<string, Nullable<int>>("DIR", 7);

        /// <summary>
        /// Display Name: RADIO_INFO (RADIO_INFO)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> RADIO_INFO = new KeyValuePair<string, Nullable<int>>("RADIO_INFO", 8);

        /// <summary>
        /// Display Name: LEDIND (LEDIND)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> LEDIND = new KeyValuePair<string, Nullable<int>>("LEDIND", 9);

        /// <summary>
        /// Display Name: LOC (LOC)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> LOC = new KeyValuePair<string, Nullable<int>>("LOC", 10);

        /// <summary>
        /// Display Name: MDOWN (MDOWN)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MDOWN = new KeyValuePair<string, Nullable<int>>("MDOWN", 11);

        /// <summary>
        /// Display Name: MS01 (MS01)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS01 = new KeyValuePair<string, Nullable<int>>("MS01", 12);

        /// <summary>
        /// Display Name: MS02 (MS02)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS02 = new KeyValuePair<string, Nullable<int>>("MS02", 13);

        /// <summary>
        /// Display Name: MS03 (MS03)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS03 = new KeyValuePair<string, Nullable<int>>("MS03", 14);

        /// <summary>
        /// Display Name: MS04 (MS04)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS04 = new KeyValuePair<string, Nullable<int>>("MS04", 15);

        /// <summary>
        /// Display Name: MS05 (MS05)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS05 = new KeyValuePair<string, Nullable<int>>("MS05", 16);

        /// <summary>
        /// Display Name: MS06 (MS06)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MS06 = new KeyValuePair<string, Nullable<int>>("MS06", 17);

        /// <summary>
        /// Display Name: OTAR (OTAR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> OTAR = new KeyValuePair<string, Nullable<int>>("OTAR", 18);

        /// <summary>
        /// Display Name: PRIV (PRIV)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> PRIV = new KeyValuePair<string, Nullable<int>>("PRIV", 19);

        /// <summary>
        /// Display Name: PWR (PWR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> PWR = new KeyValuePair<string, Nullable<int>>("PWR", 20);

        /// <summary>
        /// Display Name: RCNT (RCNT)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> RCNT = new KeyValuePair<string, Nullable<int>>("RCNT", 21);

        /// <summary>
        /// Display Name: SCAN (SCAN)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> SCAN = new KeyValuePair<string, Nullable<int>>("SCAN", 22);

        /// <summary>
        /// Display Name: SCNL (SCNL)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> SCNL = new KeyValuePair<string, Nullable<int>>("SCNL", 23);

        /// <summary>
        /// Display Name: SCRBL (SCRBL)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> SCRBL = new KeyValuePair<string, Nullable<int>>("SCRBL", 24);

        /// <summary>
        /// Display Name: SITE (SITE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> SITE = new KeyValuePair<string, Nullable<int>>("SITE", 25);

        /// <summary>
        /// Display Name: SQCH (SQCH)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> SQCH = new KeyValuePair<string, Nullable<int>>("SQCH", 26);

        /// <summary>
        /// Display Name: STS (STS)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STS = new KeyValuePair<string, Nullable<int>>("STS", 27);

        /// <summary>
        /// Display Name: TMS_MESSAGE (TMS_MESSAGE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> TMS_MESSAGE = new KeyValuePair<string, Nullable<int>>("TMS_MESSAGE", 28);

        /// <summary>
        /// Display Name: USER_LOGIN (USER_LOGIN)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> USER_LOGIN = new KeyValuePair<string, Nullable<int>>("USER_LOGIN", 29);

        /// <summary>
        /// Display Name: VOX (VOX)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> VOX = new KeyValuePair<string, Nullable<int>>("VOX", 30);

        /// <summary>
        /// Display Name: WIFI (WIFI)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> WIFI = new KeyValuePair<string, Nullable<int>>("WIFI", 31);

        /// <summary>
        /// Display Name: ZONE (ZONE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> ZONE = new KeyValuePair<string, Nullable<int>>("ZONE", 32);

        /// <summary>
        /// Display Name: CHSR (CHSR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CHSR = new KeyValuePair<string, Nullable<int>>("CHSR", 33);

        /// <summary>
        /// Display Name: CABLE (CABLE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> CABLE = new KeyValuePair<string, Nullable<int>>("CABLE", 34);

        /// <summary>
        /// Display Name: RNETSET (RNETSET)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> RNETSET = new KeyValuePair<string, Nullable<int>>("RNETSET", 35);
    }

    /// <summary>
    /// RDIS_TOPDISPLAYBACKLIGHTTIMER's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class RDIS_TOPDISPLAYBACKLIGHTTIMER_Lov
    {
        /// <summary>
        /// Display Name: OFF (OFF)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> OFF = new KeyValuePair<string, Nullable<int>>("OFF", 0);

        /// <summary>
        /// Display Name: STR_5 (STR_5)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_5 = new KeyValuePair<string, Nullable<int>>("STR_5", 1);

        /// <summary>
        /// Display Name: STR_10 (STR_10)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_10 = new KeyValuePair<string, Nullable<int>>("STR_10", 2);

        /// <summary>
        /// Display Name: STR_15 (STR_15)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_15 = new KeyValuePair<string, Nullable<int>>("STR_15", 3);

        /// <summary>
        /// Display Name: STR_20 (STR_20)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_20 = new KeyValuePair<string, Nullable<int>>("STR_20", 4);

        /// <summary>
        /// Display Name: STR_25 (STR_25)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_25 = new KeyValuePair<string, Nullable<int>>("STR_25", 5);

        /// <summary>
        /// Display Name: STR_30 (STR_30)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_30 = new KeyValuePair<string, Nullable<int>>("STR_30", 6);

        /// <summary>
        /// Display Name: STR_40 (STR_40)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_40 = new KeyValuePair<string, Nullable<int>>("STR_40", 8);

        /// <summary>
        /// Display Name: STR_50 (STR_50)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_50 = new KeyValuePair<string, Nullable<int>>("STR_50", 10);

        /// <summary>
        /// Display Name: STR_60 (STR_60)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> STR_60 = new KeyValuePair<string, Nullable<int>>("STR_60", 12);

        /// <summary>
        /// Display Name: INFINITE (INFINITE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> INFINITE = new KeyValuePair<string, Nullable<int>>("INFINITE", 255);
    }

    /// <summary>
    /// RC_DATEFORMAT's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class RC_DATEFORMAT_Lov
    {
        /// <summary>
        /// Display Name: DAYMONTHYEAR (DAYMONTHYEAR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> DAYMONTHYEAR = new KeyValuePair<string, Nullable<int>>("DAYMONTHYEAR", 0);

        /// <summary>
        /// Display Name: MONTHDAYYEAR (MONTHDAYYEAR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MONTHDAYYEAR = new KeyValuePair<string, Nullable<int>>("MONTHDAYYEAR", 1);
    }

    /// <summary>
    /// RC_TIMEFORMAT's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class RC_TIMEFORMAT_Lov
    {
        /// <summary>
        /// Display Name: FORMAT_24HR (FORMAT_24HR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> FORMAT_24HR = new KeyValuePair<string, Nullable<int>>("FORMAT_24HR", 0);

        /// <summary>
        /// Display Name: FORMAT_12HR (FORMAT_12HR)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> FORMAT_12HR = new KeyValuePair<string, Nullable<int>>("FORMAT_12HR", 1);
    }

    /// <summary>
    /// RC_SETTIMEAUTOMATICALLY's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class RC_SETTIMEAUTOMATICALLY_Lov
    {
        /// <summary>
        /// Display Name: AUTOMATICALLY (AUTOMATICALLY)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> AUTOMATICALLY = new KeyValuePair<string, Nullable<int>>("AUTOMATICALLY", 0);

        /// <summary>
        /// Display Name: MANUALLY (MANUALLY)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> MANUALLY = new KeyValuePair<string, Nullable<int>>("MANUALLY", 1);
    }

    /// <summary>
    /// ERS_SIMULCASTCHANNELOPTION's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class ERS_SIMULCASTCHANNELOPTION_Lov
    {
        /// <summary>
        /// Display Name: COVERAGE (COVERAGE)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> COVERAGE = new KeyValuePair<string, Nullable<int>>("COVERAGE", 0);

        /// <summary>
        /// Display Name: AVAILABILITY (AVAILABILITY)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> AVAILABILITY = new KeyValuePair<string, Nullable<int>>("AVAILABILITY", 1);
    }

    /// <summary>
    /// ERS_SIMULCASTMESSAGEDELAY's LOV source Enumeration.
    /// </summary>
    [Serializable]
    public static class ERS_SIMULCASTMESSAGEDELAY_Lov
    {
        /// <summary>
        /// Display Name: NORMAL (NORMAL)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> NORMAL = new KeyValuePair<string, Nullable<int>>("NORMAL", 0);

        /// <summary>
        /// Display Name: HIGH (HIGH)
        /// </summary>
        public static readonly KeyValuePair<string, Nullable<int>> HIGH = new KeyValuePair<string, Nullable<int>>("HIGH", 1);
    }
}
