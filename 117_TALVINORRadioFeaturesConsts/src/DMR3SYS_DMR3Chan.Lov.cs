/*
 * Several lists of values for trunked channel and system settings, each a static class of readonly
 * KeyValuePair<string, int?> fields. Key is the entry text and Value the stored number; no field
 * holds a null Value even though the type allows it. In several lists the Key text differs from
 * the field name, so code matching on text must use Key, not the field name. Some lists leave gaps
 * or start at 1, so callers cannot treat Value as a dense zero-based index.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3CHANTYPE_Lov
    {
        /// <summary>
        /// Field REVERT_CHAN carries the Key text AU_RVRTPER; a lookup by text has to use that
        /// string.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> REVERT_CHAN = new System.Collections.Generic.KeyValuePair<string, int?>("AU_RVRTPER", 0);
        /// <summary>
        /// Values run 0, 1, 2 down the list with no gaps.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> VOICE_CHAN = new System.Collections.Generic.KeyValuePair<string, int?>("VOICE_CHAN", 1);
		[OriginalReleaseVer(Version = "M2020.01")]
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SINGLE_SLOT_DATA_REVERT_CHAN = new System.Collections.Generic.KeyValuePair<string, int?>("SINGLE_SLOT_DATA_REVERT_CHAN", 2);
    }

    [Serializable]
    public static class DMR3CHAN_MODEOFOPERATION_Lov
    {
        /// <summary>
        /// Keys carry a DMR3CHAN_ prefix that the field names drop, so DEDICATED has the Key
        /// DMR3CHAN_DEDICATED.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DEDICATED = new System.Collections.Generic.KeyValuePair<string, int?>("DMR3CHAN_DEDICATED", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SHARED = new System.Collections.Generic.KeyValuePair<string, int?>("DMR3CHAN_SHARED", 1);
    }

    [Serializable]
    public static class DMR3SYS_MESSAGETYPE_Lov
    {
        /// <summary>
        /// Holds the same numbers as DMR3SYS_TEXTMESSAGETYPE_Lov, but the Key texts here keep
        /// underscores, so the two lists match by Value and not by Key.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> TMS = new System.Collections.Generic.KeyValuePair<string, int?>("TMS", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DMR_TEXT_MESSAGE = new System.Collections.Generic.KeyValuePair<string, int?>("DMR_TEXT_MESSAGE", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DMR3_SHORT_DATA = new System.Collections.Generic.KeyValuePair<string, int?>("DMR3_SHORT_DATA", 2);
    }

    [Serializable]
    public static class DMR3CHAN_SLOTSELECT_Lov
    {
        /// <summary>
        /// Slots are numbered from 1, so a Value of 0 matches neither entry.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SLOT1 = new System.Collections.Generic.KeyValuePair<string, int?>("SLOT1", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SLOT2 = new System.Collections.Generic.KeyValuePair<string, int?>("SLOT2", 2);
    }

    [Serializable]
    public static class DMR3SYS_INDIVADULEVOICECALLTYPE_Lov
    {
        /// <summary>
        /// Two call types, 0 and 1.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> OACSU = new System.Collections.Generic.KeyValuePair<string, int?>("OACSU", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> FOACSU = new System.Collections.Generic.KeyValuePair<string, int?>("FOACSU", 1);
    }

    [Serializable]
    public static class DMR3SYS_SCHEDULEDGPSWINDOWSIZE_Lov
    {
        /// <summary>
        /// The numbers equal the digits in the names and skip 3 and 4, so the list holds 1, 2, 5,
        /// 6, 7, 8, 9 and 10.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR1 = new System.Collections.Generic.KeyValuePair<string, int?>("STR1", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR2 = new System.Collections.Generic.KeyValuePair<string, int?>("STR2", 2);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR5 = new System.Collections.Generic.KeyValuePair<string, int?>("STR5", 5);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR6 = new System.Collections.Generic.KeyValuePair<string, int?>("STR6", 6);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR7 = new System.Collections.Generic.KeyValuePair<string, int?>("STR7", 7);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR8 = new System.Collections.Generic.KeyValuePair<string, int?>("STR8", 8);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR9 = new System.Collections.Generic.KeyValuePair<string, int?>("STR9", 9);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR10 = new System.Collections.Generic.KeyValuePair<string, int?>("STR10", 10);
    }

    [Serializable]
    public static class DMR3_CHAN_PLAN_LIST_Lov
    {
        /// <summary>
        /// Unlike the NONE entries of other lists here, which carry 0, this NONE carries 65535.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NONE = new System.Collections.Generic.KeyValuePair<string, int?>("NONE", 65535);
    }

    [Serializable]
    public static class DMR3_CHAN_PLAN_BANDTYPE_Lov
    {
        /// <summary>
        /// Band numbers follow declaration order but skip 3, so BAND_UHFWB is 2 and BAND_VHF is 4.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_UHF = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_UHF", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_UHFB2 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_UHFB2", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_UHFWB = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_UHFWB", 2);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_VHF = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_VHF", 4);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_300 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_300", 5);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_350 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_350", 6);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_800 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_800", 7);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_900 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_900", 8);
        /// <summary>
        /// BAND_8_900 is 9 and BAND_350_470 is 10, after the single-band entries 7 and 8.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_8_900 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_8_900", 9);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> BAND_350_470 = new System.Collections.Generic.KeyValuePair<string, int?>("BAND_350_470", 10);
    }

    [Serializable]
    public static class DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov
    {
        /// <summary>
        /// Each Value equals the number in its name, for example STR_90 is 90, so the lists hold
        /// 60, 90 and 150 rather than indexes.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_60 = new System.Collections.Generic.KeyValuePair<string, int?>("STR_60", 60);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_90 = new System.Collections.Generic.KeyValuePair<string, int?>("STR_90", 90);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_150 = new System.Collections.Generic.KeyValuePair<string, int?>("STR_150", 150);
    }

    [Serializable]
    public static class DMR3SYS_PHONECALLSYSTEMTYPE_Lov
    {
        /// <summary>
        /// Two phone call system types, payload channel at 0 and control channel at 1.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DIALING_DIGITS_ON_PAYLOAD_CHANNEL = new System.Collections.Generic.KeyValuePair<string, int?>("DIALING_DIGITS_ON_PAYLOAD_CHANNEL", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DIALING_DIGITS_ON_CONTROL_CHANNEL = new System.Collections.Generic.KeyValuePair<string, int?>("DIALING_DIGITS_ON_CONTROL_CHANNEL", 1);
    }
}
