/*
 * Defines a fixed table of named numeric codes for a radio feature list; each public field pairs a
 * text key with an integer value. Every field is a static readonly KeyValuePair whose Key comes
 * from nameof, so the key always matches the field's own name. The values range from 130 to 244,
 * are not in numeric order, and leave gaps. A few values are shared by two fields, so a name
 * always identifies one code but a code can map back to more than one name. The imported namespace
 * supplies the OriginalReleaseVer attribute placed on two of the fields.
 */
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    using System;
using System.Collections.Generic;


    /// <summary>
    /// The class is static and has no methods, so all it holds are the field values, fixed once
    /// when the class is first used; fields do not refer to each other, so the order they are
    /// declared in has no effect on their values.
    /// </summary>
    [Serializable]
    public static class  CBM_ACCY2DOTBTNSHORT_Lov
    {
        /// <summary>
        /// nameof is resolved at compile time, so this pair has Key "WAVERADIOTOGGLE" and Value
        /// 238; renaming the field changes the Key string to match, and any code comparing against
        /// the old text will stop matching.
        /// </summary>
        public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>(nameof(WAVERADIOTOGGLE), 238);

        /// <summary>
        /// Value is typed int? but every field in this class sets a number, so HasValue is true for
        /// all of them here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>(nameof(TOGGLECALLPRIORITYLEVEL), 237);
        public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>(nameof(WAVECHANNELLIST), 233);

        /// <summary>
        /// Fields are not listed by value: 222 and 223 appear here after 233, and 227 follows with
        /// 224 to 226 defined further down or not at all.
        /// </summary>
        public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>(nameof(HOMECHANNELREMINDERSILENCED), 222);
        public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>(nameof(HOMECHANNELRESET), 223);
        public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>(nameof(INDOORLOCATIONONOFF), 227);

        /// <summary>
        /// Only this field and TOGGLERESPONSEINHIBITONOFF carry this attribute; it changes nothing
        /// about the Key or Value of the pair.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>(nameof(TOGGLEMUTEONOFF), 230);

       
        /// <summary>
        /// This run of values (216, 220, 221) sits between the 130s block below and the 222 to 233
        /// entries above, so new codes cannot be placed by position alone.
        /// </summary>
        public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>(nameof(REPLAYTTSMSG), 216);
        public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>(nameof(TOGTRILLENHANCE), 220);
        public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>(nameof(CONFIRM), 221);
        /// <summary>
        /// 130 is the lowest value in the class; the numbers after it skip some values, for example
        /// 134, 139 and 142 are used by no field.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>(nameof(TGLRPTRTLKARD), 130);
        public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>(nameof(TGLSCANONOFF), 131);
        public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>(nameof(TGLHILOWPWR), 132);
        public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>(nameof(NUISANCEDEL), 133);
        /// <summary>
        /// UNASSIGNED has the ordinary code 135 rather than a null Value, so it reads like any
        /// other entry to code that checks HasValue.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>(nameof(UNASSIGNED), 135);
        public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>(nameof(EMERGENCYON), 136);
        public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>(nameof(TGLTGHTNORMSQLCH), 138);
        public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>(nameof(REMOTE_VOICE_DEKEY), 140);
        public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>(nameof(TGPRVSERVONOFF), 141);
        /// <summary>
        /// The value 143 is used twice: here and by MESSAGE further down, so a search by value for
        /// 143 finds both names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>(nameof(QUCKTEXT), 143);
        public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>(nameof(REMTEMNTR), 144);
        public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>(nameof(RADIOCHCK), 145);
        public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>(nameof(RADIOENABLE), 146);
        public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>(nameof(RADIODISABLED), 147);
        public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>(nameof(UCL), 148);
        public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>(nameof(ZONESCROLL), 149);
        public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>(nameof(MANUALDIALPRVTE), 151);
        public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>(nameof(HRNLGTTGL), 156);
        /// <summary>
        /// The six one-touch entries are numbered in step with their suffix: suffix n maps to 159 +
        /// n, so ONETCHCALL3 is 162 and ONETCHCALL6 is 165.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>(nameof(ONETCHCALL1), 160);
        public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>(nameof(ONETCHCALL2), 161);
        public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>(nameof(ONETCHCALL3), 162);
        public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>(nameof(ONETCHCALL4), 163);
        public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>(nameof(ONETCHCALL5), 164);
        public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>(nameof(ONETCHCALL6), 165);
        public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>(nameof(BACKLIGHT), 166);
        /// <summary>
        /// The option-board entries follow the same pattern, suffix n giving 166 + n: TGOPTBOARD1
        /// is 167 and TGOPTBOARD6 is 172, which leaves 173 for SITELOCKONOFF below.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD1), 167);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD2), 168);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD3), 169);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD4), 170);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD5), 171);
        public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>(nameof(TGOPTBOARD6), 172);
        public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>(nameof(PERMMNTR), 176);
        /// <summary>
        /// 187 and 188 are also the values of TOGINTPAONOFF and TOGEXTPAONOFF near the end of this
        /// block, so each of these two codes has two names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>(nameof(TGLINTRNLPAONOFF), 187);
        public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>(nameof(TGLEXTNLPAONONFF), 188);
        /// <summary>
        /// VIOBTN n maps to 188 + n, so VIOBTN1 is 189, directly after the 188 used by the two
        /// external entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>(nameof(VIOBTN1), 189);
        public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>(nameof(VIOBTN2), 190);
        public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>(nameof(VIOBTN3), 191);
        public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>(nameof(TGALTTONEONOFF), 193);
        /// <summary>
        /// Spacing inside the constructor call differs from line to line but does not change the
        /// pair; Key is still the field name and Value is 152.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?> (nameof(TOGGLEVOX),152);
        public static readonly KeyValuePair<string, int?> SITELOCKONOFF= new KeyValuePair<string, int?>(nameof(SITELOCKONOFF),173);
        public static readonly KeyValuePair<string, int?> ROAMONOFF= new KeyValuePair<string, int?>(nameof(ROAMONOFF),174);
        /// <summary>
        /// EMERGENCYOFF takes 137, next to EMERGENCYON at 136, although the two are declared far
        /// apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> EMERGENCYOFF= new KeyValuePair<string, int?>(nameof(EMERGENCYOFF),137);
        public static readonly KeyValuePair<string, int?> RADIOALIAS= new KeyValuePair<string, int?>(nameof(RADIOALIAS),157);
        public static readonly KeyValuePair<string, int?> PHONECALL= new KeyValuePair<string, int?>(nameof(PHONECALL),198);
        public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL= new KeyValuePair<string, int?>(nameof(PHONEMANUALDIAL),153);
        public static readonly KeyValuePair<string, int?> DISPSITEALIAS= new KeyValuePair<string, int?>(nameof(DISPSITEALIAS),207);
        public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR= new KeyValuePair<string, int?>(nameof(TGLHOWLINGSUPRESSOR),206);
        public static readonly KeyValuePair<string, int?> ZONETOGGLE= new KeyValuePair<string, int?>(nameof(ZONETOGGLE), 155);
        public static readonly KeyValuePair<string, int?> PHONEEXIT= new KeyValuePair<string, int?>(nameof(PHONEEXIT),199);
        /// <summary>
        /// MESSAGE repeats the value 143 already given to QUCKTEXT; each keeps its own Key, so a
        /// match by name still tells them apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> MESSAGE= new KeyValuePair<string, int?>(nameof(MESSAGE),143);
        public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>(nameof(BLUTTHHEADAUDSWCH), 180);
        public static readonly KeyValuePair<string, int?> CHNANNCMNT       = new KeyValuePair<string, int?>(nameof(CHNANNCMNT),       181);
        public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP        = new KeyValuePair<string, int?>(nameof(TOGDAYNIGHTDISP),        182);
        public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT        = new KeyValuePair<string, int?>(nameof(TOGCALLFWDSTT),        184);
        public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF        = new KeyValuePair<string, int?>(nameof(TOGMIKEAGCONOFF),        185);
        public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF        = new KeyValuePair<string, int?>(nameof(TOGVOXANNONOFF),        186);
        /// <summary>
        /// Shares 187 with TGLINTRNLPAONOFF, and the next line shares 188 with TGLEXTNLPAONONFF.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TOGINTPAONOFF         = new KeyValuePair<string, int?>(nameof(TOGINTPAONOFF),         187);
        public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF         = new KeyValuePair<string, int?>(nameof(TOGEXTPAONOFF),         188);

      
        public static readonly KeyValuePair<string, int?> STATUSLST= new KeyValuePair<string, int?>(nameof(STATUSLST),          194);
        public static readonly KeyValuePair<string, int?> CALLLOGACC= new KeyValuePair<string, int?>( nameof(CALLLOGACC),         195);
        public static readonly KeyValuePair<string, int?> CALLALERT= new KeyValuePair<string, int?> (nameof(CALLALERT),          196);
        /// <summary>
        /// IATOG is 197, the same value later given to PHONE, so 197 maps to two names.
        /// </summary>
        public static readonly KeyValuePair<string, int?> IATOG=new KeyValuePair<string, int?> (nameof(IATOG),                        197);
        public static readonly KeyValuePair<string, int?> CHANNELUP=new KeyValuePair<string, int?> (nameof(CHANNELUP),                200);
        public static readonly KeyValuePair<string, int?> CHANNELDOWN=new KeyValuePair<string, int?> (nameof(CHANNELDOWN),              201);
        public static readonly KeyValuePair<string, int?> BRIGHTNESS=new KeyValuePair<string, int?> (nameof(BRIGHTNESS),                202);
        public static readonly KeyValuePair<string, int?> GPSONOFF=new KeyValuePair<string, int?> (nameof(GPSONOFF),                   203);
        /// <summary>
        /// The underscores stay in the Key exactly as written, giving "BTN_PRESS_FUNC_JOB_TICKETS"
        /// with Value 205.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS=new KeyValuePair<string, int?> (nameof(BTN_PRESS_FUNC_JOB_TICKETS),205);
        public static readonly KeyValuePair<string, int?> NOTIFICATIONS=new KeyValuePair<string, int?> (nameof(NOTIFICATIONS),         209);
        public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST=new KeyValuePair<string, int?> (nameof(FLEXIBLERXLIST),        214);
        /// <summary>
        /// The three Bluetooth connection entries take 177 to 179, declared out of order: 178 and
        /// 179 come before 177.
        /// </summary>
        public static readonly KeyValuePair<string, int?> BLUTTHCNN   = new KeyValuePair<string, int?>(nameof(BLUTTHCNN),   178);
        public static readonly KeyValuePair<string, int?> BLUTTHDCNN  = new KeyValuePair<string, int?>(nameof(BLUTTHDCNN),  179);
        public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>(nameof(BLUTTHDISCTOG), 177);
        public static readonly KeyValuePair<string, int?> TGLSCRAMLING= new KeyValuePair<string, int?>(nameof(TGLSCRAMLING),            211);
        public static readonly KeyValuePair<string, int?> TOGSCMBLCODE= new KeyValuePair<string, int?> (nameof(TOGSCMBLCODE),            212);

       

        /// <summary>
        /// PHONE reuses 197 from IATOG; code that builds a dictionary keyed by Value from these
        /// fields would see 197 twice.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PHONE= new KeyValuePair<string, int?>(nameof(PHONE), 197);

       
     
        /// <summary>
        /// CANCEL at 217 falls just after REPLAYTTSMSG at 216, declared near the top of the class.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>(nameof(CANCEL), 217);
        public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>(nameof(TOGGLEWIFIONOFF), 224);
        public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>(nameof(WIFISTATUSANNOUNCEMENT), 225);
        public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>(nameof(TOGGLETRANSMITINHIBITONOFF), 228);
       

        /// <summary>
        /// The second field with this attribute; like TOGGLEMUTEONOFF it is otherwise built the
        /// same way as every other entry.
        /// </summary>
        [OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>(nameof(TOGGLERESPONSEINHIBITONOFF), 232);
        /// <summary>
        /// 241 to 244 are the highest values in the class and run in order across these last four
        /// fields.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>(nameof(RECENTCALLS), 241);
        public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>(nameof(CURRENTSITEINFO), 242);
        public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>(nameof(RADIOENABLEDISABLE), 243);
        /// <summary>
        /// CHANNELKNOB at 244 is the largest code here; any range check written against these
        /// fields has to reach at least this value.
        /// </summary>
        public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>(nameof(CHANNELKNOB), 244);


    }
}
