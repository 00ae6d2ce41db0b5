namespace TALVINOR.RadioFeatures.Consts
{
#region

using System;
using System.Collections.Generic;

using BL.Constructor.Interface;

#endregion

  /// <summary>
  ///   This class defines the P4 button short interpretations.
  /// </summary>
[Serializable]
public static class CBM_P4BTNSHORT_Lov
{
    /// <summary>
    ///   Asks comms to power cycle USB to wavecom.
    /// </summary>
public static readonly KeyValuePair<string, int?> WAVERADIOTOGGLE = new KeyValuePair<string, int?>("WAVERADIOTOGGLE", 238);

    /// <summary>
    ///   The toggle call priority level.
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGGLECALLPRIORITYLEVEL = new KeyValuePair<string, int?>("TOGGLECALLPRIORITYLEVEL", 237);

    /// <summary>
    ///   The wave channel list.
    /// </summary>
public static readonly KeyValuePair<string, int?> WAVECHANNELLIST = new KeyValuePair<string, int?>("WAVECHANNELLIST", 233);

    /// <summary>
    ///   Silence the Actuator. The embedded audio is stopped.
    /// </summary>
public static readonly KeyValuePair<string, int?> HOMECHANNELREMINDERSILENCED = new KeyValuePair<string, int?>("HOMECHANNELREMINDERSILENCED", 222);

    /// <summary>
    ///   Presses the Home Channel button.
    /// </summary>
public static readonly KeyValuePair<string, int?> HOMECHANNELRESET = new KeyValuePair<string, int?>("HOMECHANNELRESET", 223);

    /// <summary>
    ///   The indoor location on off.
    /// </summary>
public static readonly KeyValuePair<string, int?> INDOORLOCATIONONOFF = new KeyValuePair<string, int?>("INDOORLOCATIONONOFF", 227);

    /// <summary>
    ///   The toggle unmute on off.
    /// </summary>
[OriginalReleaseVer(Version = "R2.7.0")]
public static readonly KeyValuePair<string, int?> TOGGLEMUTEONOFF = new KeyValuePair<string, int?>("TOGGLEMUTEONOFF", 230);

    /// <summary>
    ///   The replay tts message.
    /// </summary>
public static readonly KeyValuePair<string, int?> REPLAYTTSMSG = new KeyValuePair<string, int?>("REPLAYTTSMSG", 216);

    /// <summary>
    ///   The tog trill enhance.
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGTRILLENHANCE = new KeyValuePair<string, int?>("TOGTRILLENHANCE", 220);

    /// <summary>
    ///   The confirm.
    /// </summary>
public static readonly KeyValuePair<string, int?> CONFIRM = new KeyValuePair<string, int?>("CONFIRM", 221);

    /// <summary>
    ///   The TGLRPTRTLKARD
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLRPTRTLKARD = new KeyValuePair<string, int?>("TGLRPTRTLKARD", 130);

    /// <summary>
    ///   The TGLSCANONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLSCANONOFF = new KeyValuePair<string, int?>("TGLSCANONOFF", 131);

    /// <summary>
    ///   The TGLHILOWPWR
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLHILOWPWR = new KeyValuePair<string, int?>("TGLHILOWPWR", 132);

    /// <summary>
    ///   The NUISANCEDEL
    /// </summary>
public static readonly KeyValuePair<string, int?> NUISANCEDEL = new KeyValuePair<string, int?>("NUISANCEDEL", 133);

    /// <summary>
    ///   The UNASSIGNED
    /// </summary>
public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);

    /// <summary>
    ///   The EMERGENCYON
    /// </summary>
public static readonly KeyValuePair<string, int?> EMERGENCYON = new KeyValuePair<string, int?>("EMERGENCYON", 136);

    /// <summary>
    ///   The TGLTGHTNORMSQLCH
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLTGHTNORMSQLCH = new KeyValuePair<string, int?>("TGLTGHTNORMSQLCH", 138);

    /// <summary>
    ///   The REMOTE_VOICE_DEKEY
    /// </summary>
public static readonly KeyValuePair<string, int?> REMOTE_VOICE_DEKEY = new KeyValuePair<string, int?>("REMOTE_VOICE_DEKEY", 140);

    /// <summary>
    ///   The TGPRVSERVONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TGPRVSERVONOFF = new KeyValuePair<string, int?>("TGPRVSERVONOFF", 141);

    /// <summary>
    ///   The QUCKTEXT
    /// </summary>
public static readonly KeyValuePair<string, int?> QUCKTEXT = new KeyValuePair<string, int?>("QUCKTEXT", 143);

    /// <summary>
    ///   The REMTEMNTR
    /// </summary>
public static readonly KeyValuePair<string, int?> REMTEMNTR = new KeyValuePair<string, int?>("REMTEMNTR", 144);

    /// <summary>
    ///   The RADIOCHCK
    /// </summary>
public static readonly KeyValuePair<string, int?> RADIOCHCK = new KeyValuePair<string, int?>("RADIOCHCK", 145);

    /// <summary>
    ///   The RADIOENABLE
    /// </summary>
public static readonly KeyValuePair<string, int?> RADIOENABLE = new KeyValuePair<string, int?>("RADIOENABLE", 146);

    /// <summary>
    ///   The RADIODISABLED
    /// </summary>
public static readonly KeyValuePair<string, int?> RADIODISABLED = new KeyValuePair<string, int?>("RADIODISABLED", 147);

    /// <summary>
    ///   The UCL
    /// </summary>
public static readonly KeyValuePair<string, int?> UCL = new KeyValuePair<string, int?>("UCL", 148);

    /// <summary>
    ///   The ZONESCROLL
    /// </summary>
public static readonly KeyValuePair<string, int?> ZONESCROLL = new KeyValuePair<string, int?>("ZONESCROLL", 149);

    /// <summary>
    ///   The MANUALDIALPRVTE
    /// </summary>
public static readonly KeyValuePair<string, int?> MANUALDIALPRVTE = new KeyValuePair<string, int?>("MANUALDIALPRVTE", 151);

    /// <summary>
    ///   The HRNLGTTGL
    /// </summary>
public static readonly KeyValuePair<string, int?> HRNLGTTGL = new KeyValuePair<string, int?>("HRNLGTTGL", 156);

    /// <summary>
    ///   The ONETCHCALL1
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL1 = new KeyValuePair<string, int?>("ONETCHCALL1", 160);

    /// <summary>
    ///   The ONETCHCALL2
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL2 = new KeyValuePair<string, int?>("ONETCHCALL2", 161);

    /// <summary>
    ///   The ONETCHCALL3
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL3 = new KeyValuePair<string, int?>("ONETCHCALL3", 162);

    /// <summary>
    ///   The ONETCHCALL4
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL4 = new KeyValuePair<string, int?>("ONETCHCALL4", 163);

    /// <summary>
    ///   The ONETCHCALL5
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL5 = new KeyValuePair<string, int?>("ONETCHCALL5", 164);

    /// <summary>
    ///   The ONETCHCALL6
    /// </summary>
public static readonly KeyValuePair<string, int?> ONETCHCALL6 = new KeyValuePair<string, int?>("ONETCHCALL6", 165);

    /// <summary>
    ///   The BACKLIGHT
    /// </summary>
public static readonly KeyValuePair<string, int?> BACKLIGHT = new KeyValuePair<string, int?>("BACKLIGHT", 166);

    /// <summary>
    ///   The TGOPTBOARD1
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD1 = new KeyValuePair<string, int?>("TGOPTBOARD1", 167);

    /// <summary>
    ///   The TGOPTBOARD2
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD2 = new KeyValuePair<string, int?>("TGOPTBOARD2", 168);

    /// <summary>
    ///   The TGOPTBOARD3
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD3 = new KeyValuePair<string, int?>("TGOPTBOARD3", 169);

    /// <summary>
    ///   The TGOPTBOARD4
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD4 = new KeyValuePair<string, int?>("TGOPTBOARD4", 170);

    /// <summary>
    ///   The TGOPTBOARD5
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD5 = new KeyValuePair<string, int?>("TGOPTBOARD5", 171);

    /// <summary>
    ///   The TGOPTBOARD6
    /// </summary>
public static readonly KeyValuePair<string, int?> TGOPTBOARD6 = new KeyValuePair<string, int?>("TGOPTBOARD6", 172);

    /// <summary>
    ///   The PERMMNTR
    /// </summary>
public static readonly KeyValuePair<string, int?> PERMMNTR = new KeyValuePair<string, int?>("PERMMNTR", 176);

    /// <summary>
    ///   The TGLINTRNLPAONOFF.
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLINTRNLPAONOFF = new KeyValuePair<string, int?>("TGLINTRNLPAONOFF", 187);

    /// <summary>
    ///   The TGLEXTNLPAONONFF.
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLEXTNLPAONONFF = new KeyValuePair<string, int?>("TGLEXTNLPAONONFF", 188);

    /// <summary>
    ///   The VIOBTN1.
    /// </summary>
public static readonly KeyValuePair<string, int?> VIOBTN1 = new KeyValuePair<string, int?>("VIOBTN1", 189);

    /// <summary>
    ///   The VIOBTN2.
    /// </summary>
public static readonly KeyValuePair<string, int?> VIOBTN2 = new KeyValuePair<string, int?>("VIOBTN2", 190);

    /// <summary>
    ///   The VIOBTN3.
    /// </summary>
public static readonly KeyValuePair<string, int?> VIOBTN3 = new KeyValuePair<string, int?>("VIOBTN3", 191);

    /// <summary>
    ///   The TGALTTONEONOFF.
    /// </summary>
public static readonly KeyValuePair<string, int?> TGALTTONEONOFF = new KeyValuePair<string, int?>("TGALTTONEONOFF", 193);

    /// <summary>
    ///   The TOGGLEVOX.
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGGLEVOX = new KeyValuePair<string, int?>("TOGGLEVOX", 152);

    /// <summary>
    ///   The SITELOCKONOFF.
    /// </summary>
public static readonly KeyValuePair<string, int?> SITELOCKONOFF = new KeyValuePair<string, int?>("SITELOCKONOFF", 173);

    /// <summary>
    ///   The peek and roam on/off
    /// </summary>
public static readonly KeyValuePair<string, int?> ROAMONOFF = new KeyValuePair<string, int?>("ROAMONOFF", 174);

    /// <summary>
    ///   The EMERGENCYOFF.
    /// </summary>
public static readonly KeyValuePair<string, int?> EMERGENCYOFF = new KeyValuePair<string, int?>("EMERGENCYOFF", 137);

    /// <summary>
    ///   The RADIOALIAS.
    /// </summary>
public static readonly KeyValuePair<string, int?> RADIOALIAS = new KeyValuePair<string, int?>("RADIOALIAS", 157);

    /// <summary>
    ///   The PHONECALL.
    /// </summary>
public static readonly KeyValuePair<string, int?> PHONECALL = new KeyValuePair<string, int?>("PHONECALL", 198);

    /// <summary>
    ///   The PHONEMANUALDIAL
    /// </summary>
public static readonly KeyValuePair<string, int?> PHONEMANUALDIAL = new KeyValuePair<string, int?>("PHONEMANUALDIAL", 153);

    /// <summary>
    ///   The display site alias
    /// </summary>
public static readonly KeyValuePair<string, int?> DISPSITEALIAS = new KeyValuePair<string, int?>("DISPSITEALIAS", 207);

    /// <summary>
    ///   The TGLHOWLINGSUPRESSOR.
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLHOWLINGSUPRESSOR = new KeyValuePair<string, int?>("TGLHOWLINGSUPRESSOR", 206);

    /// <summary>
    ///   The zone toggle
    /// </summary>
public static readonly KeyValuePair<string, int?> ZONETOGGLE = new KeyValuePair<string, int?>("ZONETOGGLE", 155);

    /// <summary>
    ///   The phone exit
    /// </summary>
public static readonly KeyValuePair<string, int?> PHONEEXIT = new KeyValuePair<string, int?>("PHONEEXIT", 199);

    /// <summary>
    ///   The message
    /// </summary>
public static readonly KeyValuePair<string, int?> MESSAGE = new KeyValuePair<string, int?>("MESSAGE", 143);

    /// <summary>
    ///   The BLUTTHHEADAUDSWCH
    /// </summary>
public static readonly KeyValuePair<string, int?> BLUTTHHEADAUDSWCH = new KeyValuePair<string, int?>("BLUTTHHEADAUDSWCH", 180);

    /// <summary>
    ///   The CHNANNCMNT
    /// </summary>
public static readonly KeyValuePair<string, int?> CHNANNCMNT = new KeyValuePair<string, int?>("CHNANNCMNT", 181);

    /// <summary>
    ///   The TOGDAYNIGHTDISP
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGDAYNIGHTDISP = new KeyValuePair<string, int?>("TOGDAYNIGHTDISP", 182);

    /// <summary>
    ///   The toggle call fwd stt
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGCALLFWDSTT = new KeyValuePair<string, int?>("TOGCALLFWDSTT", 184);

    /// <summary>
    ///   The TOGMIKEAGCONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGMIKEAGCONOFF = new KeyValuePair<string, int?>("TOGMIKEAGCONOFF", 185);

    /// <summary>
    ///   The TOGVOXANNONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGVOXANNONOFF = new KeyValuePair<string, int?>("TOGVOXANNONOFF", 186);

    /// <summary>
    ///   The TOGINTPAONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGINTPAONOFF = new KeyValuePair<string, int?>("TOGINTPAONOFF", 187);

    /// <summary>
    ///   The TOGEXTPAONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGEXTPAONOFF = new KeyValuePair<string, int?>("TOGEXTPAONOFF", 188);

    /// <summary>
    ///   The STATUSLST
    /// </summary>
public static readonly KeyValuePair<string, int?> STATUSLST = new KeyValuePair<string, int?>("STATUSLST", 194);

    /// <summary>
    ///   The CALLLOGACC
    /// </summary>
public static readonly KeyValuePair<string, int?> CALLLOGACC = new KeyValuePair<string, int?>("CALLLOGACC", 195);

    /// <summary>
    ///   The CALLALERT
    /// </summary>
public static readonly KeyValuePair<string, int?> CALLALERT = new KeyValuePair<string, int?>("CALLALERT", 196);

    /// <summary>
    ///   The IA TOG1
    /// </summary>
public static readonly KeyValuePair<string, int?> IATOG = new KeyValuePair<string, int?>("IATOG", 197);

    /// <summary>
    ///   The CHANNELUP
    /// </summary>
public static readonly KeyValuePair<string, int?> CHANNELUP = new KeyValuePair<string, int?>("CHANNELUP", 200);

    /// <summary>
    ///   The CHANNELDOWN
    /// </summary>
public static readonly KeyValuePair<string, int?> CHANNELDOWN = new KeyValuePair<string, int?>("CHANNELDOWN", 201);

    /// <summary>
    ///   The BRIGHTNESS
    /// </summary>
public static readonly KeyValuePair<string, int?> BRIGHTNESS = new KeyValuePair<string, int?>("BRIGHTNESS", 202);

    /// <summary>
    ///   The GPSONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> GPSONOFF = new KeyValuePair<string, int?>("GPSONOFF", 203);

    /// <summary>
    ///   The BTN_PRESS_FUNC_JOB_TICKETS
    /// </summary>
public static readonly KeyValuePair<string, int?> BTN_PRESS_FUNC_JOB_TICKETS = new KeyValuePair<string, int?>("BTN_PRESS_FUNC_JOB_TICKETS", 205);

    /// <summary>
    ///   The notificaitons
    /// </summary>
public static readonly KeyValuePair<string, int?> NOTIFICATIONS = new KeyValuePair<string, int?>("NOTIFICATIONS", 209);

    /// <summary>
    ///   The FLEXIBLERXLIST
    /// </summary> 
public static readonly KeyValuePair<string, int?> FLEXIBLERXLIST = new KeyValuePair<string, int?>("FLEXIBLERXLIST", 214);

    /// <summary>
    ///   The BLUTTHCNN
    /// </summary>
public static readonly KeyValuePair<string, int?> BLUTTHCNN = new KeyValuePair<string, int?>("BLUTTHCNN", 178);

    /// <summary>
    ///   The BLUTTHDCNN
    /// </summary>
public static readonly KeyValuePair<string, int?> BLUTTHDCNN = new KeyValuePair<string, int?>("BLUTTHDCNN", 179);

    /// <summary>
    ///   The BLUTTHDISCTOG
    /// </summary>
public static readonly KeyValuePair<string, int?> BLUTTHDISCTOG = new KeyValuePair<string, int?>("BLUTTHDISCTOG", 177);

    /// <summary>
    ///   The TGLSCRAMLING
    /// </summary>
public static readonly KeyValuePair<string, int?> TGLSCRAMLING = new KeyValuePair<string, int?>("TGLSCRAMLING", 211);

    /// <summary>
    ///   The TOGSCMBLCODE
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGSCMBLCODE = new KeyValuePair<string, int?>("TOGSCMBLCODE", 212);

    /// <summary>
    ///   The PHONE
    /// </summary>
public static readonly KeyValuePair<string, int?> PHONE = new KeyValuePair<string, int?>("PHONE", 197);

    /// <summary>
    ///   The CANCEL
    /// </summary>
public static readonly KeyValuePair<string, int?> CANCEL = new KeyValuePair<string, int?>("CANCEL", 217);

    /// <summary>
    ///   The TOGGLEWIFIONOFF
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGGLEWIFIONOFF = new KeyValuePair<string, int?>("TOGGLEWIFIONOFF", 224);

    /// <summary>
    ///   The WIFISTATUSANNOUNCEMENT
    /// </summary>
public static readonly KeyValuePair<string, int?> WIFISTATUSANNOUNCEMENT = new KeyValuePair<string, int?>("WIFISTATUSANNOUNCEMENT", 225);
    
    /// <summary>
    ///   The toggle transmit inhibit on off.
    /// </summary>
public static readonly KeyValuePair<string, int?> TOGGLETRANSMITINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLETRANSMITINHIBITONOFF", 228);

    /// <summary>
    ///   The toggle response inhibit on off.
    /// </summary>
[OriginalReleaseVer(Version = "R2.7.0")]
public static readonly KeyValuePair<string, int?> TOGGLERESPONSEINHIBITONOFF = new KeyValuePair<string, int?>("TOGGLERESPONSEINHIBITONOFF", 232);

    /// <summary>
    ///   The recent calls
    /// </summary>
public static readonly KeyValuePair<string, int?> RECENTCALLS = new KeyValuePair<string, int?>("RECENTCALLS", 241);

    /// <summary>
    ///   The current site info
    /// </summary>
public static readonly KeyValuePair<string, int?> CURRENTSITEINFO = new KeyValuePair<string, int?>("CURRENTSITEINFO", 242);

    /// <summary>
    ///   For radio enable/disable
    /// </summary>
public static readonly KeyValuePair<string, int?> RADIOENABLEDISABLE = new KeyValuePair<string, int?>("RADIOENABLEDISABLE", 243);

    /// <summary>
    ///   For wave 7000, in replacement of radio tile/home channel tile. Mainly functions as clear retry.
    /// </summary>
public static readonly KeyValuePair<string, int?> CHANNELKNOB = new KeyValuePair<string, int?>("CHANNELKNOB", 244);
}
}
