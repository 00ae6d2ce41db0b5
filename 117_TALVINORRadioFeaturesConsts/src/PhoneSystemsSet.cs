/*
 * Gives C# names to the string keys of the phone-system settings, one public const string per key,
 * with no logic and no state. A few members have a descriptive name that differs from their key,
 * such as SystemName for "CS_CNVSYSALIAS". Most members repeat their key as their own name.
 * Because these are const fields, the compiler copies each value into every assembly that reads
 * it, so a changed key reaches callers only after they are rebuilt. Members are found by name, so
 * the order of the declarations has no effect on any value.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class PhoneSystemsSet
    {
        /// <summary>
        /// QuikCallIISystemsSet also declares a SystemName, with the different value
        /// "QCIISYS_QCIISYSALIAS". A reference that names both classes through using static is
        /// ambiguous, so it has to be qualified with the class name.
        /// </summary>
        public const string SystemName = "CS_CNVSYSALIAS";
        /// <summary>
        /// GatewayID, AccessCode and DeaccessCode use the DTPSYS_ and DTMFCLELL_ prefixes instead
        /// of CS_, so a search for this class's keys by the CS_ prefix misses them.
        /// </summary>
        public const string GatewayID = "DTPSYS_PGID";
        public const string AccessCode = "DTMFCLELL_ACCCODE";
        public const string DeaccessCode = "DTMFCLELL_DEACCCODE";
        /// <summary>
        /// The _ms suffix on this name and the next two is part of the C# identifier only. The key
        /// string carries no unit, and nothing here converts a value.
        /// </summary>
        public const string Pretime_ms = "DVSLELL_INITDL";
        public const string TXToneDuration_ms = "DVSLELL_DGTDUR";
        public const string TXToneInterval_ms = "DVSLELL_ITDGTDL";
        /// <summary>
        /// From here on, names mostly equal their values. Renaming such a member changes only the
        /// C# identifier, not the key. Editing only the string leaves a name that no longer matches
        /// its value.
        /// </summary>
        public const string DTPSYS_DTMFTLEV = "DTPSYS_DTMFTLEV";
        public const string DTPSYS_PACODECON = "DTPSYS_PACODECON";
        public const string DTPSYS_PDACODECON = "DTPSYS_PDACODECON";
        public const string CS_CSTY = "CS_CSTY";
        public const string CS_SYSGRPNUM = "CS_SYSGRPNUM";
        public const string CS_CONVEMERPROCITEMTYPE = "CS_CONVEMERPROCITEMTYPE";
        public const string CS_CONVEMERPROCITEMID = "CS_CONVEMERPROCITEMID";
        public const string CS_DTPROCITEMTYPE = "CS_DTPROCITEMTYPE";
        public const string CS_DTPROCITEMID = "CS_DTPROCITEMID";
        public const string CS_CONVSYSQCIITLSTITEMTYPE = "CS_CONVSYSQCIITLSTITEMTYPE";
        public const string CS_CONVSYSQCIITLSTITEMID = "CS_CONVSYSQCIITLSTITEMID";
        public const string CS_RETRYCON = "CS_RETRYCON";
        public const string CS_MSGEN = "CS_MSGEN";
        public const string CS_STSEN = "CS_STSEN";
        public const string CS_STSREQEN = "CS_STSREQEN";
        public const string CS_ASTROINID = "CS_ASTROINID";
        public const string CS_MDCPRIID = "CS_MDCPRIID";
        public const string CS_MDCSECID = "CS_MDCSECID";
        public const string CS_MDCVARID = "CS_MDCVARID";
        /// <summary>
        /// The numbered keys are declared in swapped pairs (2, 1, 4, 3, and so on). The order is
        /// irrelevant, because each member is reached by its name. Number n is always the key
        /// ending in n: for example, CS_DTMFPRIID7 holds "CS_DTMFPRIID7".
        /// </summary>
        public const string CS_DTMFPRIID2 = "CS_DTMFPRIID2";
        public const string CS_DTMFPRIID1 = "CS_DTMFPRIID1";
        public const string CS_DTMFPRIID4 = "CS_DTMFPRIID4";
        public const string CS_DTMFPRIID3 = "CS_DTMFPRIID3";
        public const string CS_DTMFPRIID6 = "CS_DTMFPRIID6";
        public const string CS_DTMFPRIID5 = "CS_DTMFPRIID5";
        public const string CS_DTMFPRIID8 = "CS_DTMFPRIID8";
        public const string CS_DTMFPRIID7 = "CS_DTMFPRIID7";
        /// <summary>
        /// The group keys follow the same swapped order and the same rule: the name ending in n
        /// holds the key ending in n, for n from 1 to 8.
        /// </summary>
        public const string CS_DTMFGRPID2 = "CS_DTMFGRPID2";
        public const string CS_DTMFGRPID1 = "CS_DTMFGRPID1";
        public const string CS_DTMFGRPID4 = "CS_DTMFGRPID4";
        public const string CS_DTMFGRPID3 = "CS_DTMFGRPID3";
        public const string CS_DTMFGRPID6 = "CS_DTMFGRPID6";
        public const string CS_DTMFGRPID5 = "CS_DTMFGRPID5";
        public const string CS_DTMFGRPID8 = "CS_DTMFGRPID8";
        public const string CS_DTMFGRPID7 = "CS_DTMFGRPID7";
        public const string CS_LDPTTIDEN = "CS_LDPTTIDEN";
        public const string CS_TRPTTIDEN = "CS_TRPTTIDEN";
        public const string CS_PTTIDSDTEN = "CS_PTTIDSDTEN";
        public const string CS_PTTIDSHTSDTEN = "CS_PTTIDSHTSDTEN";
        public const string CS_PREEN = "CS_PREEN";
        public const string CS_MDCRACSDTEN = "CS_MDCRACSDTEN";
        public const string CS_PTTSDTEN = "CS_PTTSDTEN";
        public const string CS_RABSDT = "CS_RABSDT";
        public const string CS_TTLPREASTRO = "CS_TTLPREASTRO";
        public const string CS_TTLPREMDC = "CS_TTLPREMDC";
        public const string CS_SYSPREDTMF = "CS_SYSPREDTMF";
        public const string CS_SYSPREMDC = "CS_SYSPREMDC";
        public const string CS_SYSPREQCII = "CS_SYSPREQCII";
        public const string CS_ACKPREDTMF = "CS_ACKPREDTMF";
        public const string CS_ACKPREMDC = "CS_ACKPREMDC";
        public const string CS_MDCRACPRE = "CS_MDCRACPRE";
        public const string CS_MDCINTSEQPRE = "CS_MDCINTSEQPRE";
        public const string CS_ASTROPRELEN = "CS_ASTROPRELEN";
        public const string CS_MDCNUMPRESYS = "CS_MDCNUMPRESYS";
        public const string CS_MDCNUMPRERAC = "CS_MDCNUMPRERAC";
        public const string CS_MDCNUMPREINT = "CS_MDCNUMPREINT";
        public const string CS_MDCNUMPREACK = "CS_MDCNUMPREACK";
        public const string CS_DTMFRSTDUR = "CS_DTMFRSTDUR";
        /// <summary>
        /// CS_DTMFTXTONEDUR and TXToneDuration_ms hold different keys ("CS_DTMFTXTONEDUR" and
        /// "DVSLELL_DGTDUR"), so using one in place of the other addresses a different setting. The
        /// same holds for CS_DTMFTXTONEINTV and TXToneInterval_ms.
        /// </summary>
        public const string CS_DTMFTXTONEDUR = "CS_DTMFTXTONEDUR";
        public const string CS_DTMFTXTONEINTV = "CS_DTMFTXTONEINTV";
        public const string CS_QCIILTDUR = "CS_QCIILTDUR";
        public const string CS_SELINCALAUTORSTTM = "CS_SELINCALAUTORSTTM";
        public const string CS_LMTPATTM = "CS_LMTPATTM";
        public const string CS_SGLTPRE = "CS_SGLTPRE";
        public const string CS_SGLTDUR = "CS_SGLTDUR";
        public const string CS_DTMFACKDIG = "CS_DTMFACKDIG";
        public const string CS_DTMFACKTY = "CS_DTMFACKTY";
        public const string CS_SELINCALRSTCONTY = "CS_SELINCALRSTCONTY";
        public const string CS_RMTXBTM = "CS_RMTXBTM";
        public const string CS_MDCDOSEN = "CS_MDCDOSEN";
        public const string CS_MDCDIS1200DOS = "CS_MDCDIS1200DOS";
        public const string CS_RMRTEN = "CS_RMRTEN";
        public const string CS_RMMD = "CS_RMMD";
        public const string CS_RCCEN = "CS_RCCEN";
        public const string CS_RICEN = "CS_RICEN";
        public const string CS_MDCDOSCSTTM = "CS_MDCDOSCSTTM";
        public const string CS_TXTMSGSVC = "CS_TXTMSGSVC";
        public const string CS_ASTRODVRSTPTEN = "CS_ASTRODVRSTPTEN";
        public const string CS_ASTRODVRSOPEN = "CS_ASTRODVRSOPEN";
        public const string CS_ASTROTAWNDVRSC = "CS_ASTROTAWNDVRSC";
        public const string CS_ASTRODVRSDREN = "CS_ASTRODVRSDREN";
        public const string CS_ASTROCAIDR = "CS_ASTROCAIDR";
        public const string CS_LOCDTCPSYSEN = "CS_LOCDTCPSYSEN";
        public const string CS_ASTRODVRSBUTM = "CS_ASTRODVRSBUTM";
        public const string CS_ASTRODVRSRPTM = "CS_ASTRODVRSRPTM";
        public const string CS_ASTRODVRSPCKNSEL = "CS_ASTRODVRSPCKNSEL";
        public const string CS_ASTRODVRSPKNSEL = "CS_ASTRODVRSPKNSEL";
        public const string CS_ASTRODVRSFSKNSEL = "CS_ASTRODVRSFSKNSEL";
        public const string CS_ASTRODVRSDTKNSEL = "CS_ASTRODVRSDTKNSEL";
        public const string CS_ASTRODVRSPIKNSEL = "CS_ASTRODVRSPIKNSEL";
        public const string CS_ASTROTGHTM = "CS_ASTROTGHTM";
        /// <summary>
        /// Unlike Pretime_ms and the two tone members above, this _ms member maps to a CS_ key.
        /// </summary>
        public const string PauseDuration_ms= "CS_DTMFPTM";
    }
}
