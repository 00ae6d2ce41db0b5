/*
 * Holds fixed lists of choices, each a static class whose read-only fields pair a text key with a
 * nullable integer code. The classes have no methods and share no state. A caller picks a field
 * and reads its Key or Value, so no call order is needed, and each class's fields are set up on
 * first use. Codes are local to each list, so the same number means different things in different
 * classes. Some lists start at 0, others at 1, and some use sparse numbers. Because Value is int?,
 * an entry can carry null instead of a number.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Nine entries: the eight STR_ keys run from 1 to 8 in declaration order. NONE is declared
    /// last but takes 0, so code order and declaration order differ.
    /// </summary>
    [Serializable]
    public static class BR_WLLINEIMPE_Lov
    {
        /// <summary>
        /// Codes follow this list's order, not the number in the key. STR_600OHM is 1 and
        /// STR_200OHM is 7, so a larger number in the key does not mean a larger code.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_600OHM = new KeyValuePair<string, int?>("STR_600OHM", 1);
        public static readonly KeyValuePair<string, int?> STR_270OHM = new KeyValuePair<string, int?>("STR_270OHM", 2);
        public static readonly KeyValuePair<string, int?> STR_220OHM = new KeyValuePair<string, int?>("STR_220OHM", 3);
        public static readonly KeyValuePair<string, int?> STR_370OHM = new KeyValuePair<string, int?>("STR_370OHM", 4);
        public static readonly KeyValuePair<string, int?> STR_900OHM = new KeyValuePair<string, int?>("STR_900OHM", 5);
        public static readonly KeyValuePair<string, int?> STR_320OHM = new KeyValuePair<string, int?>("STR_320OHM", 6);
        public static readonly KeyValuePair<string, int?> STR_200OHM = new KeyValuePair<string, int?>("STR_200OHM", 7);
        /// <summary>
        /// The only key here with two parts after STR_; it still takes the next code, 8.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_90OHM30NF = new KeyValuePair<string, int?>("STR_90OHM30NF", 8);
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// DISABLED is code 0, and the three STR_ keys take 1, 2 and 3 in rising order of the number in
    /// their keys.
    /// </summary>
    [Serializable]
    public static class BR_WLTXGUARDTONE_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly KeyValuePair<string, int?> STR_2100HZ = new KeyValuePair<string, int?>("STR_2100HZ", 1);
        public static readonly KeyValuePair<string, int?> STR_2175HZ = new KeyValuePair<string, int?>("STR_2175HZ", 2);
        public static readonly KeyValuePair<string, int?> STR_2325HZ = new KeyValuePair<string, int?>("STR_2325HZ", 3);
    }

    /// <summary>
    /// A single entry, NONE at 0, so any other code has no key in this class.
    /// </summary>
    [Serializable]
    public static class BR_WLRVRTCI_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Two-state list: LATCHING is 0 and MOMENTARY is 1.
    /// </summary>
    [Serializable]
    public static class BR_WLMONITORMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> LATCHING = new KeyValuePair<string, int?>("LATCHING", 0);
        public static readonly KeyValuePair<string, int?> MOMENTARY = new KeyValuePair<string, int?>("MOMENTARY", 1);
    }

    /// <summary>
    /// Codes 0 to 3 in declaration order. The last two keys contain the same parts and differ only
    /// by OR versus AND, so the code is the only thing that tells them apart numerically.
    /// </summary>
    [Serializable]
    public static class BR_WLRXSQMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 0);
        public static readonly KeyValuePair<string, int?> CARRIER = new KeyValuePair<string, int?>("CARRIER", 1);
        public static readonly KeyValuePair<string, int?> CARRIERORPLDPL = new KeyValuePair<string, int?>("CARRIERORPLDPL", 2);
        public static readonly KeyValuePair<string, int?> CARRIERANDPLDPL = new KeyValuePair<string, int?>("CARRIERANDPLDPL", 3);
    }

    /// <summary>
    /// Starts at 1 rather than 0, so a code of 0 matches no entry here. STR_ENABLED is 1,
    /// STR_DISABLED is 2 and STR_MIGRATION is 3.
    /// </summary>
    [Serializable]
    public static class BR_RASMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_ENABLED = new KeyValuePair<string, int?>("STR_ENABLED", 1);
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 2);
        public static readonly KeyValuePair<string, int?> STR_MIGRATION = new KeyValuePair<string, int?>("STR_MIGRATION", 3);
    }

    /// <summary>
    /// Each code equals the number in its key, so STR_15 is 15 and STR_20 is 20. A lookup that
    /// treated codes as positions 0 and 1 would not find these values.
    /// </summary>
    [Serializable]
    public static class BR_MNOS_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_15 = new KeyValuePair<string, int?>("STR_15", 15);
        public static readonly KeyValuePair<string, int?> STR_20 = new KeyValuePair<string, int?>("STR_20", 20);
    }

    /// <summary>
    /// MONITORTRC takes 1 and each SELCHNn takes n + 1, so SELCHN1 is 2 and SELCHN15 is 16. No
    /// entry in this list has code 0.
    /// </summary>
    [Serializable]
    public static class BR_WLTRC15TONEFREQFUNCTIONSELECTION_Lov
    {
        public static readonly KeyValuePair<string, int?> MONITORTRC = new KeyValuePair<string, int?>("MONITORTRC", 1);
        public static readonly KeyValuePair<string, int?> SELCHN1 = new KeyValuePair<string, int?>("SELCHN1", 2);
        public static readonly KeyValuePair<string, int?> SELCHN2 = new KeyValuePair<string, int?>("SELCHN2", 3);
        public static readonly KeyValuePair<string, int?> SELCHN3 = new KeyValuePair<string, int?>("SELCHN3", 4);
        public static readonly KeyValuePair<string, int?> SELCHN4 = new KeyValuePair<string, int?>("SELCHN4", 5);
        public static readonly KeyValuePair<string, int?> SELCHN5 = new KeyValuePair<string, int?>("SELCHN5", 6);
        public static readonly KeyValuePair<string, int?> SELCHN6 = new KeyValuePair<string, int?>("SELCHN6", 7);
        public static readonly KeyValuePair<string, int?> SELCHN7 = new KeyValuePair<string, int?>("SELCHN7", 8);
        public static readonly KeyValuePair<string, int?> SELCHN8 = new KeyValuePair<string, int?>("SELCHN8", 9);
        public static readonly KeyValuePair<string, int?> SELCHN9 = new KeyValuePair<string, int?>("SELCHN9", 10);
        public static readonly KeyValuePair<string, int?> SELCHN10 = new KeyValuePair<string, int?>("SELCHN10", 11);
        public static readonly KeyValuePair<string, int?> SELCHN11 = new KeyValuePair<string, int?>("SELCHN11", 12);
        public static readonly KeyValuePair<string, int?> SELCHN12 = new KeyValuePair<string, int?>("SELCHN12", 13);
        public static readonly KeyValuePair<string, int?> SELCHN13 = new KeyValuePair<string, int?>("SELCHN13", 14);
        public static readonly KeyValuePair<string, int?> SELCHN14 = new KeyValuePair<string, int?>("SELCHN14", 15);
        public static readonly KeyValuePair<string, int?> SELCHN15 = new KeyValuePair<string, int?>("SELCHN15", 16);
    }

    /// <summary>
    /// Matches the list above up to SELCHN7 at code 8 and adds NOTUSED at 0. After that it
    /// diverges, so the same key can have different codes in the two lists.
    /// </summary>
    [Serializable]
    public static class BR_WLTRC7TONEFREQFUNCTIONSELECTION_Lov
    {
        public static readonly KeyValuePair<string, int?> NOTUSED = new KeyValuePair<string, int?>("NOTUSED", 0);
        public static readonly KeyValuePair<string, int?> MONITORTRC = new KeyValuePair<string, int?>("MONITORTRC", 1);
        public static readonly KeyValuePair<string, int?> SELCHN1 = new KeyValuePair<string, int?>("SELCHN1", 2);
        public static readonly KeyValuePair<string, int?> SELCHN2 = new KeyValuePair<string, int?>("SELCHN2", 3);
        public static readonly KeyValuePair<string, int?> SELCHN3 = new KeyValuePair<string, int?>("SELCHN3", 4);
        public static readonly KeyValuePair<string, int?> SELCHN4 = new KeyValuePair<string, int?>("SELCHN4", 5);
        public static readonly KeyValuePair<string, int?> SELCHN5 = new KeyValuePair<string, int?>("SELCHN5", 6);
        public static readonly KeyValuePair<string, int?> SELCHN6 = new KeyValuePair<string, int?>("SELCHN6", 7);
        public static readonly KeyValuePair<string, int?> SELCHN7 = new KeyValuePair<string, int?>("SELCHN7", 8);
        /// <summary>
        /// From here SELCHNn no longer follows n + 1. The ACT and DEACT entries sit at 9 through 16
        /// in pairs, with the ACT key on the odd code and its DEACT key on the next even one.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ACTREPKNOCKDOWN = new KeyValuePair<string, int?>("ACTREPKNOCKDOWN", 9);
        public static readonly KeyValuePair<string, int?> DEACTREPKNOCKDOWN = new KeyValuePair<string, int?>("DEACTREPKNOCKDOWN", 10);
        public static readonly KeyValuePair<string, int?> ACTREPDISABLE = new KeyValuePair<string, int?>("ACTREPDISABLE", 11);
        public static readonly KeyValuePair<string, int?> DEACTREPDISABLE = new KeyValuePair<string, int?>("DEACTREPDISABLE", 12);
        public static readonly KeyValuePair<string, int?> ACTTXPOWLVLHIGH = new KeyValuePair<string, int?>("ACTTXPOWLVLHIGH", 13);
        public static readonly KeyValuePair<string, int?> DEACTTXPOWLVLHIGH = new KeyValuePair<string, int?>("DEACTTXPOWLVLHIGH", 14);
        public static readonly KeyValuePair<string, int?> ACTTXPLINHIBIT = new KeyValuePair<string, int?>("ACTTXPLINHIBIT", 15);
        public static readonly KeyValuePair<string, int?> DEACTTXPLINHIBIT = new KeyValuePair<string, int?>("DEACTTXPLINHIBIT", 16);
        /// <summary>
        /// RESET takes 17 and closes the block of non-channel entries before the remaining SELCHN
        /// keys.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RESET = new KeyValuePair<string, int?>("RESET", 17);
        /// <summary>
        /// SELCHN8 to SELCHN15 resume at n + 10, so SELCHN8 is 18 and SELCHN15 is 25. In the 15
        /// list above, SELCHN8 is 9.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SELCHN8 = new KeyValuePair<string, int?>("SELCHN8", 18);
        public static readonly KeyValuePair<string, int?> SELCHN9 = new KeyValuePair<string, int?>("SELCHN9", 19);
        public static readonly KeyValuePair<string, int?> SELCHN10 = new KeyValuePair<string, int?>("SELCHN10", 20);
        public static readonly KeyValuePair<string, int?> SELCHN11 = new KeyValuePair<string, int?>("SELCHN11", 21);
        public static readonly KeyValuePair<string, int?> SELCHN12 = new KeyValuePair<string, int?>("SELCHN12", 22);
        public static readonly KeyValuePair<string, int?> SELCHN13 = new KeyValuePair<string, int?>("SELCHN13", 23);
        public static readonly KeyValuePair<string, int?> SELCHN14 = new KeyValuePair<string, int?>("SELCHN14", 24);
        public static readonly KeyValuePair<string, int?> SELCHN15 = new KeyValuePair<string, int?>("SELCHN15", 25);
    }

    /// <summary>
    /// Single NONE entry at 0, so only that code has a key here.
    /// </summary>
    [Serializable]
    public static class BR_WL2REVERTCHANNELITEMNAME_ITEM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// Codes start at 1: PRIVCALL is 1, GRPCALL is 2 and DGTLALLSYSCALL is 3.
    /// </summary>
    [Serializable]
    public static class BRPC_DPPPRECFGCALLTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 1);
        public static readonly KeyValuePair<string, int?> GRPCALL = new KeyValuePair<string, int?>("GRPCALL", 2);
        public static readonly KeyValuePair<string, int?> DGTLALLSYSCALL = new KeyValuePair<string, int?>("DGTLALLSYSCALL", 3);
    }

    /// <summary>
    /// NONE is 0, the two single-slot keys take 1 and 2, and the mixed key takes 3, which is 1 plus
    /// 2.
    /// </summary>
    [Serializable]
    public static class BRDA_SPEAKERSLOT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> AUDIORECEIVEDONSLOT1 = new KeyValuePair<string, int?>("AUDIORECEIVEDONSLOT1", 1);
        public static readonly KeyValuePair<string, int?> AUDIORECEIVEDONSLOT2 = new KeyValuePair<string, int?>("AUDIORECEIVEDONSLOT2", 2);
        public static readonly KeyValuePair<string, int?> MIXOFAUDIORECEIVEDONSLOT1AND2 = new KeyValuePair<string, int?>("MIXOFAUDIORECEIVEDONSLOT1AND2", 3);
    }

    /// <summary>
    /// Zero-based, unlike the speaker list: MICROPHONESLOT1 is 0 and MICROPHONESLOT2 is 1, so the
    /// slot number in the key is the code plus one.
    /// </summary>
    [Serializable]
    public static class BRDA_MICROPHONESLOT_Lov
    {
        public static readonly KeyValuePair<string, int?> MICROPHONESLOT1 = new KeyValuePair<string, int?>("MICROPHONESLOT1", 0);
        public static readonly KeyValuePair<string, int?> MICROPHONESLOT2 = new KeyValuePair<string, int?>("MICROPHONESLOT2", 1);
    }

    /// <summary>
    /// Fields are declared with codes 2, 1, 3. Sorting these entries by Value therefore puts
    /// INDIVIDUALCALL first, not GROUPCALL.
    /// </summary>
    [Serializable]
    public static class BRDA_MICROPHONECALLTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> GROUPCALL = new KeyValuePair<string, int?>("GROUPCALL", 2);
        public static readonly KeyValuePair<string, int?> INDIVIDUALCALL = new KeyValuePair<string, int?>("INDIVIDUALCALL", 1);
        public static readonly KeyValuePair<string, int?> ALLCALL = new KeyValuePair<string, int?>("ALLCALL", 3);
    }

    /// <summary>
    /// One-entry list with NONE at 0.
    /// </summary>
    [Serializable]
    public static class NCSB_NTPSERVERDNSISH_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    [Serializable]
    public static class NCSB_RTC_SOURCE1_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NTP", 0);
        public static readonly KeyValuePair<string, int?> NTP = new KeyValuePair<string, int?>("GPS", 1);
    }

    /// <summary>
    /// Each step in the code adds 15 to the number after TZCOLON. Code n goes with TZCOLON followed
    /// by 15 × n, so code 2 is TZCOLON30 and code 3 is TZCOLON45.
    /// </summary>
    [Serializable]
    public static class NCSB_TZFRACTIONALHOURS_Lov
    {
        public static readonly KeyValuePair<string, int?> TZCOLON0 = new KeyValuePair<string, int?>("TZCOLON0", 0);
        public static readonly KeyValuePair<string, int?> TZCOLON15 = new KeyValuePair<string, int?>("TZCOLON15", 1);
        public static readonly KeyValuePair<string, int?> TZCOLON30 = new KeyValuePair<string, int?>("TZCOLON30", 2);
        public static readonly KeyValuePair<string, int?> TZCOLON45 = new KeyValuePair<string, int?>("TZCOLON45", 3);
    }

    /// <summary>
    /// ADDTZOFFSET is 0 and SUBTRACTTZOFFSET is 1. These are kept in their own list, apart from the
    /// fraction list above.
    /// </summary>
    [Serializable]
    public static class NCSB_TZDIRECTIONALOFFSET_Lov
    {
        public static readonly KeyValuePair<string, int?> ADDTZOFFSET = new KeyValuePair<string, int?>("ADDTZOFFSET", 0);
        public static readonly KeyValuePair<string, int?> SUBTRACTTZOFFSET = new KeyValuePair<string, int?>("SUBTRACTTZOFFSET", 1);
    }

    /// <summary>
    /// NONE at 0 is the only entry.
    /// </summary>
    [Serializable]
    public static class ScanItems_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// STR_DISABLED is 0. The other three codes follow declaration order, and 3 goes to the key
    /// that names both PRIOR and NONPRIOR.
    /// </summary>
    [Serializable]
    public static class SP_SCPLTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> NONPRIORCHAN = new KeyValuePair<string, int?>("NONPRIORCHAN", 1);
        public static readonly KeyValuePair<string, int?> PRIORCHAN = new KeyValuePair<string, int?>("PRIORCHAN", 2);
        public static readonly KeyValuePair<string, int?> PRIORNONPRIORCHAN = new KeyValuePair<string, int?>("PRIORNONPRIORCHAN", 3);
    }

    /// <summary>
    /// Mixes a low code with codes far above the rest of the file. SELECTED is 0, LASTFREECH is
    /// 65534 and LASTACTIVECH is 65535.
    /// </summary>
    [Serializable]
    public static class SP_DSGTXMEM_CustomRangeLov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
        public static readonly KeyValuePair<string, int?> LASTFREECH = new KeyValuePair<string, int?>("LASTFREECH", 65534);
        public static readonly KeyValuePair<string, int?> LASTACTIVECH = new KeyValuePair<string, int?>("LASTACTIVECH", 65535);
        public static readonly KeyValuePair<string, int?> LASTVOTEDCHANNEL = new KeyValuePair<string, int?>("LASTVOTEDCHANNEL", 65535);
    }

    /// <summary>
    /// Keeps only the SELECTED entry at 0 from the list above.
    /// </summary>
    [Serializable]
    public static class SP_DSGTXMEM_Trunking3600_CustomRangeLov
    {
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
    }

    /// <summary>
    /// NONE is 0, but SELECTED has a null Value. Code that reads it must check HasValue first,
    /// because reading .Value on it throws InvalidOperationException, and it compares unequal to
    /// every number.
    /// </summary>
    [Serializable]
    public static class SP_PR1MEM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", null);
    }

    /// <summary>
    /// Same keys as the list above, but SELECTED carries 65535 instead of null. Code that handles
    /// SELECTED therefore cannot treat the two lists alike.
    /// </summary>
    [Serializable]
    public static class SP_PR2MEM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 65535);
    }

    /// <summary>
    /// Four scan kinds numbered 0 to 3 in declaration order.
    /// </summary>
    [Serializable]
    public static class SP_SCLSTTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> CONVSCAN = new KeyValuePair<string, int?>("CONVSCAN", 0);
        public static readonly KeyValuePair<string, int?> CONVVOTESCAN = new KeyValuePair<string, int?>("CONVVOTESCAN", 1);
        public static readonly KeyValuePair<string, int?> PRIORITYSCAN = new KeyValuePair<string, int?>("PRIORITYSCAN", 2);
        public static readonly KeyValuePair<string, int?> TALKGROUPSCAN = new KeyValuePair<string, int?>("TALKGROUPSCAN", 3);
    }

    /// <summary>
    /// One entry, NONE at 0.
    /// </summary>
    [Serializable]
    public static class SP_CNVPERCOMP_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }

    /// <summary>
    /// STR_DISABLED is 0, and the two SUSP keys take 1 and 2 in declaration order.
    /// </summary>
    [Serializable]
    public static class SC_OHSUSPSCAN_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> SUSPALLSCAN = new KeyValuePair<string, int?>("SUSPALLSCAN", 1);
        public static readonly KeyValuePair<string, int?> SUSPNONPRIORSCAN = new KeyValuePair<string, int?>("SUSPNONPRIORSCAN", 2);
    }

    /// <summary>
    /// Zero-based: STR_ONE is 0 and STR_TWO is 1, so the count named in the key is the code plus
    /// one.
    /// </summary>
    [Serializable]
    public static class SC_NUMPRISAM_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_ONE = new KeyValuePair<string, int?>("STR_ONE", 0);
        public static readonly KeyValuePair<string, int?> STR_TWO = new KeyValuePair<string, int?>("STR_TWO", 1);
    }

    /// <summary>
    /// FIXED is 0 and OPERATORSELECTABLE is 1.
    /// </summary>
    [Serializable]
    public static class SCANLSTELH_NONPRIMEM_Lov
    {
        public static readonly KeyValuePair<string, int?> FIXED = new KeyValuePair<string, int?>("FIXED", 0);
        public static readonly KeyValuePair<string, int?> OPERATORSELECTABLE = new KeyValuePair<string, int?>("OPERATORSELECTABLE", 1);
    }

    /// <summary>
    /// Here FIXED is 1, not 0 as in the list above, because NONE takes 0. SELECTEDCHANNEL is 2 and
    /// INVALID is 3.
    /// </summary>
    [Serializable]
    public static class SCANLSTELH_DESDTTXRXTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> FIXED = new KeyValuePair<string, int?>("FIXED", 1);
        public static readonly KeyValuePair<string, int?> SELECTEDCHANNEL = new KeyValuePair<string, int?>("SELECTEDCHANNEL", 2);
        public static readonly KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 3);
    }
}
