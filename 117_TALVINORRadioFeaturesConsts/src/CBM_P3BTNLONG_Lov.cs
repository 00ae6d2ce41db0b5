/*
 * Declares a fixed table of named integer codes, one public static readonly field per entry, each
 * pairing a string key with a nullable int. Each key repeats its field name exactly, so a caller
 * holding the string can match an entry's Key, and a caller holding the number can match its
 * Value. The pairs are built once when the class is first initialized and cannot be reassigned
 * afterwards. Declaration order does not follow numeric order, and a few numbers belong to two
 * names, so a lookup by number alone does not always give one entry.
 */
namespace TALVINOR.RadioFeatures.Consts {
    using BL.Constructor.Interface;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// P3 long press map names
    /// </summary>
    [Serializable]
    public static class CBM_P3BTNLONG_Lov
    {
        /// <summary>
        /// The fields are static readonly rather than const because a KeyValuePair struct cannot be
        /// a compile-time constant, so other assemblies read the number at run time instead of
        /// embedding it. Reading a field yields a copy of an immutable pair.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VOICECONTROLACTIVATION =
                new KeyValuePair<string, int?>("VOICECONTROLACTIVATION", 240);

        /// <summary>
        /// The first four entries descend, 240, 238, 237, 233, while most later runs ascend, so a
        /// field's position in this list says nothing about its number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE =
                new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);

        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL =
                new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);

        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST =
                new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);

        /// <summary>
        /// HOMECHANNELREMINDERSILENCED and HOMECHANNELRESET take the consecutive codes 222 and 223.
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED =
               new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);

        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET =
                new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);

        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF =
                new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);

        /// <summary>
        /// Only this field and TOGGLERESPONSEINHIBITONOFF carry the release attribute, which adds
        /// metadata readable through reflection and leaves the key and value unchanged.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF =
                new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);

        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG =
                new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);

        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE =
                new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);

        public static readonly KeyValuePair<string, int?> CONFIRM =
                new KeyValuePair<string, int?>("CONFIRM", 221);

        /// <summary>
        /// 130 is the smallest code here. Every value lies between 130 and 244 (CHANNELKNOB), with
        /// gaps such as 134, 139 and 142 that no entry uses.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD =
                new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);

        public static readonly KeyValuePair<string, int?> TGLSCANONOFF =
            new KeyValuePair<string, int?>("TGLSCANONOFF", 131);

        public static readonly KeyValuePair<string, int?> TGLHILOWPWR =
            new KeyValuePair<string, int?>("TGLHILOWPWR", 132);

        public static readonly KeyValuePair<string, int?> NUISANCEDEL =
            new KeyValuePair<string, int?>("NUISANCEDEL", 133);

        /// <summary>
        /// UNASSIGNED is an ordinary entry with code 135, not a null value. The nullable type would
        /// allow null, but no entry here stores one, so a check on HasValue alone will not detect
        /// this entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED =
            new KeyValuePair<string, int?>("UNASSIGNED", 135);

        /// <summary>
        /// EMERGENCYOFF is 137, while EMERGENCYON, declared much further down, is 136.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF =
            new KeyValuePair<string, int?>("EMERGENCYOFF", 137);

        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH =
            new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);

        /// <summary>
        /// Keys keep underscores exactly as the field name has them, so "REMOTE_VOICE_DEKEY" will
        /// not match a string written without them.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY =
                new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);

        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF =
                new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);

        /// <summary>
        /// QUCKTEXT shares 143 with MESSAGE below. A reverse lookup from 143 finds two names, and
        /// which one it reports first depends on the order in which the lookup walks the fields.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT =
                new KeyValuePair<string, int?>("QUCKTEXT", 143);

        public static readonly KeyValuePair<string, int?> REMTEMNTR =
                new KeyValuePair<string, int?>("REMTEMNTR", 144);

        public static readonly KeyValuePair<string, int?> RADIOCHCK =
                new KeyValuePair<string, int?>("RADIOCHCK", 145);

        public static readonly KeyValuePair<string, int?> RADIOENABLE =
                new KeyValuePair<string, int?>("RADIOENABLE", 146);

        /// <summary>
        /// RADIOENABLE (146) and RADIODISABLED (147) are separate codes from RADIOENABLEDISABLE
        /// (243) near the end of the list.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIODISABLED =
                new KeyValuePair<string, int?>("RADIODISABLED", 147);

        public static readonly KeyValuePair<string, int?> UCL =
                new KeyValuePair<string, int?>("UCL", 148);

        public static readonly KeyValuePair<string, int?> ZONESCROLL =
                new KeyValuePair<string, int?>("ZONESCROLL", 149);

        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE =
                new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);

        public static readonly KeyValuePair<string, int?> HRNLGTTGL =
            new KeyValuePair<string, int?>("HRNLGTTGL", 156);

        /// <summary>
        /// The six ONETCHCALL entries take the contiguous run 160 to 165, so ONETCHCALLn equals 159
        /// + n. For example, ONETCHCALL4 is 159 + 4 = 163.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 =
            new KeyValuePair<string, int?>("ONETCHCALL1", 160);

        public static readonly KeyValuePair<string, int?> ONETCHCALL2 =
            new KeyValuePair<string, int?>("ONETCHCALL2", 161);

        public static readonly KeyValuePair<string, int?> ONETCHCALL3 =
            new KeyValuePair<string, int?>("ONETCHCALL3", 162);

        public static readonly KeyValuePair<string, int?> ONETCHCALL4 =
            new KeyValuePair<string, int?>("ONETCHCALL4", 163);

        public static readonly KeyValuePair<string, int?> ONETCHCALL5 =
            new KeyValuePair<string, int?>("ONETCHCALL5", 164);

        public static readonly KeyValuePair<string, int?> ONETCHCALL6 =
            new KeyValuePair<string, int?>("ONETCHCALL6", 165);

        public static readonly KeyValuePair<string, int?> BACKLIGHT =
            new KeyValuePair<string, int?>("BACKLIGHT", 166);

        /// <summary>
        /// TGOPTBOARD1 to TGOPTBOARD6 follow the same pattern from 167 to 172, starting right after
        /// BACKLIGHT at 166: TGOPTBOARDn equals 166 + n, so TGOPTBOARD3 is 169.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 =
            new KeyValuePair<string, int?>("TGOPTBOARD1", 167);

        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 =
            new KeyValuePair<string, int?>("TGOPTBOARD2", 168);

        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 =
            new KeyValuePair<string, int?>("TGOPTBOARD3", 169);

        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 =
            new KeyValuePair<string, int?>("TGOPTBOARD4", 170);

        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 =
            new KeyValuePair<string, int?>("TGOPTBOARD5", 171);

        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 =
            new KeyValuePair<string, int?>("TGOPTBOARD6", 172);

        public static readonly KeyValuePair<string, int?> PERMMNTR =
                new KeyValuePair<string, int?>("PERMMNTR", 176);

        /// <summary>
        /// 187 and 188 each belong to two names. TGLINTRNLPAONOFF and TOGINTPAONOFF share 187, and
        /// TGLEXTNLPAONONFF and TOGEXTPAONOFF share 188, so either name in a pair gives the same
        /// number.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF =
                new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);

        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF =
                new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);

        /// <summary>
        /// VIOBTN1 to VIOBTN3 occupy 189 to 191, so VIOBTNn equals 188 + n and VIOBTN2 is 190.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 =
                new KeyValuePair<string, int?>("VIOBTN1", 189);

        public static readonly KeyValuePair<string, int?> VIOBTN2 =
                new KeyValuePair<string, int?>("VIOBTN2", 190);

        public static readonly KeyValuePair<string, int?> VIOBTN3 =
                new KeyValuePair<string, int?>("VIOBTN3", 191);

        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF =
                new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);

        /// <summary>
        /// TOGGLEVOX (152) is declared after an entry at 193 and before one at 173, one of several
        /// places where a low code sits out of numeric order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX =
           new KeyValuePair<string, int?>("TOGGLEVOX", 152);

        public static readonly KeyValuePair<string, int?> SITELOCKONOFF =
           new KeyValuePair<string, int?>("SITELOCKONOFF", 173);

        public static readonly KeyValuePair<string, int?> ROAMONOFF =
           new KeyValuePair<string, int?>("ROAMONOFF", 174);

        /// <summary>
        /// EMERGENCYON takes 136, one below EMERGENCYOFF at 137.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYON =
            new KeyValuePair<string, int?>("EMERGENCYON", 136);

        public static readonly KeyValuePair<string, int?> RADIOALIAS =
            new KeyValuePair<string, int?>("RADIOALIAS", 157);

        public static readonly KeyValuePair<string, int?> PHONECALL =
            new KeyValuePair<string, int?>("PHONECALL", 198);

        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL =
            new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);

        public static readonly KeyValuePair<string, int?> DISPSITEALIAS =
            new KeyValuePair<string, int?>("DISPSITEALIAS", 207);

        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR =
                new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);

        public static readonly KeyValuePair<string, int?> ZONETOGGLE =
                new KeyValuePair<string, int?>("ZONETOGGLE", 155);

        public static readonly KeyValuePair<string, int?> PHONEEXIT =
                new KeyValuePair<string, int?>("PHONEEXIT", 199);

        /// <summary>
        /// MESSAGE repeats 143 from QUCKTEXT, so the two names cannot be told apart when only the
        /// number is compared.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE =
                new KeyValuePair<string, int?>("MESSAGE", 143);

        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH =
                new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);

        public static readonly KeyValuePair<string, int?> CHNANNCMNT =
                new KeyValuePair<string, int?>("CHNANNCMNT", 181);

        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP =
                new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);

        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT =
                new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);

        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF =
                new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);

        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF =
           new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);

        /// <summary>
        /// This field and the next add second names for 187 and 188, matching TGLINTRNLPAONOFF and
        /// TGLEXTNLPAONONFF above.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGINTPAONOFF =
            new KeyValuePair<string, int?>("TOGINTPAONOFF", 187);
        
        public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF =
            new KeyValuePair<string, int?>("TOGEXTPAONOFF", 188);

        public static readonly KeyValuePair<string, int?> STATUSLST =
            new KeyValuePair<string, int?>("STATUSLST", 194);

        public static readonly KeyValuePair<string, int?> CALLLOGACC =
            new KeyValuePair<string, int?>("CALLLOGACC", 195);

        public static readonly KeyValuePair<string, int?> CALLALERT =
            new KeyValuePair<string, int?>("CALLALERT", 196);

        /// <summary>
        /// IATOG at 197 is also used by PHONE further down. The two Value properties compare equal
        /// while their Key strings differ.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG =
            new KeyValuePair<string, int?>("IATOG", 197);

        /// <summary>
        /// CHANNELUP and CHANNELDOWN are the consecutive codes 200 and 201.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELUP =
            new KeyValuePair<string, int?>("CHANNELUP", 200);

        public static readonly KeyValuePair<string, int?> CHANNELDOWN =
            new KeyValuePair<string, int?>("CHANNELDOWN", 201);

        public static readonly KeyValuePair<string, int?> BRIGHTNESS =
            new KeyValuePair<string, int?>("BRIGHTNESS", 202);

        public static readonly KeyValuePair<string, int?> GPSONOFF =
            new KeyValuePair<string, int?>("GPSONOFF", 203);

        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS =
            new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);

        public static readonly KeyValuePair<string, int?> NOTIFICATIONS =
            new KeyValuePair<string, int?>("NOTIFICATIONS", 209);

        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST =
            new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);

        /// <summary>
        /// BLUTTHCNN (178) and BLUTTHDCNN (179) are declared before BLUTTHDISCTOG (177). Together
        /// with BLUTTHHEADAUDSWCH at 180, they fill the run 177 to 180.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN =
            new KeyValuePair<string, int?>("BLUTTHCNN", 178);

        public static readonly KeyValuePair<string, int?> BLUTTHDCNN =
            new KeyValuePair<string, int?>("BLUTTHDCNN", 179);

        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG =
            new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);

        public static readonly KeyValuePair<string, int?> TGLSCRAMLING =
            new KeyValuePair<string, int?>("TGLSCRAMLING", 211);

        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE =
            new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);

        /// <summary>
        /// PHONE reuses 197 from IATOG. A Dictionary built from all fields and keyed on Value would
        /// throw on this duplicate at Add, while one keyed on Key would not, since every key string
        /// is distinct.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE =
            new KeyValuePair<string, int?>("PHONE", 197);
        
        public static readonly KeyValuePair<string, int?> CANCEL =
            new KeyValuePair<string, int?>("CANCEL", 217);

        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF =
            new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);

        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT =
            new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);

        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF =
            new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);

        public static readonly KeyValuePair<string, int?> REKEY =
                new KeyValuePair<string, int?>("REKEY", 229);

        /// <summary>
        /// This is the second field carrying the release attribute. Its code 232 is not taken by
        /// any other entry.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF =
                new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);
        
        public static readonly KeyValuePair<string, int?> RECENTCALLS =
            new KeyValuePair<string, int?>("RECENTCALLS", 241);

        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO =
            new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);

        /// <summary>
        /// RADIOENABLEDISABLE at 243 is distinct from RADIOENABLE (146) and RADIODISABLED (147), so
        /// code testing for either of those will not match this entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE =
            new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);

        /// <summary>
        /// CHANNELKNOB at 244 is the largest code in the table. A new entry needs a number not
        /// already in use, because several numbers already belong to two names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB =
            new KeyValuePair<string, int?>("CHANNELKNOB", 244);
    }
}
