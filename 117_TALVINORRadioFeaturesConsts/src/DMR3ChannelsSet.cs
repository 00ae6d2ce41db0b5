/*
 * Lists the field keys of a DMR3 channel record. Each value is spelled the same as its constant
 * name, with one exception, so callers look fields up by the value.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class DMR3ChannelsSet
    {
        public const String DMR3CHAN_RXFREQ = @"DMR3CHAN_RXFREQ";
        public const String DMR3CHAN_TXFREQ = @"DMR3CHAN_TXFREQ";
        public const String DMR3CHAN_FLEXIBLESELECT = @"DMR3CHAN_FLEXIBLESELECT";
        public const String DMR3CHAN_TYPE = @"DMR3CHAN_TYPE";
        /// <summary>
        /// This is the only constant here whose name differs from its value; the stored key is
        /// DMR3CHAN_CCCAPABLE.
        /// </summary>
        public const String DMR3Channel_CCCAPABLE = @"DMR3CHAN_CCCAPABLE";
        public const String DMR3CHAN_FIXED = @"DMR3CHAN_FIXED";
        public const String DMR3CHAN_CHANNELID = @"DMR3CHAN_CHANNELID";
        public const String DMR3CHAN_ALIAS = @"DMR3CHAN_ALIAS";
        public const String DMR3CHAN_COLORCODE = @"DMR3CHAN_COLORCODE";
        public const String DMR3CHAN_MODEOFOPERATION = @"DMR3CHAN_MODEOFOPERATION";
        public const String DMR3CHAN_EGPSENABLE = @"DMR3CHAN_EGPSENABLE";
        public const String DMR3CHAN_SLOTSELECT = @"DMR3CHAN_SLOTSELECT";
        /// <summary>
        /// These four S1 keys are mirrored by the S2 group below, which uses the same stems.
        /// </summary>
        public const String S1SCHGPSSLTEN = @"S1SCHGPSSLTEN";
        public const String S1SCHGPSWDSZ = @"S1SCHGPSWDSZ";
        public const String S1SCHGPSPRWDRSV = @"S1SCHGPSPRWDRSV";
        public const String S1SCF = @"S1SCF";
        public const String S2SCHGPSSLTEN = @"S2SCHGPSSLTEN";
        public const String S2SCHGPSWDSZ = @"S2SCHGPSWDSZ";
        public const String S2SCHGPSPRWDRSV = @"S2SCHGPSPRWDRSV";
        public const String S2SCF = @"S2SCF";
        public const String DMR3CHAN_PREFEREDCC = @"DMR3CHAN_PREFEREDCC";
        public const String DMR3CHAN_VOICECHPRELEVEL = @"DMR3CHAN_VOICECHPRELEVEL";
    }
}
