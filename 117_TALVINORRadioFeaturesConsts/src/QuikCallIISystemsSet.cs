/*
 * Holds the string keys for system definitions as public constants. The tone frequency and code
 * keys come in four lettered groups, A to D, and each group has one frequency key and one code
 * key.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class QuikCallIISystemsSet
    {
        public const string SystemName = "QCIISYS_QCIISYSALIAS";
        public const string CallType = "QCIISYS_CALLTYPE";
        public const string CallFormat = "QCIISYS_FORMATTYPE";
        public const string ToneAFreq_Hz = "QCIISYS_TONEARF";
        public const string Code = "QCIISYS_CODEA";
        public const string ToneBFreq_Hz = "QCIISYS_TONEBRF";
        /// <summary>
        /// The name Code is taken by the A code, so the B, C and D codes are named Code_ followed
        /// by their own key.
        /// </summary>
        public const string Code_QCIISYS_CODEB = "QCIISYS_CODEB";
        public const string ToneCFreq_Hz = "QCIISYS_TONECRF";
        public const string Code_QCIISYS_CODEC = "QCIISYS_CODEC";
        public const string ToneDFreq_Hz = "QCIISYS_TONEDRF";
        public const string Code_QCIISYS_CODED = "QCIISYS_CODED";
        public const string AutoResetTimerType = "QCIISYS_ARTIMERTYPE";
        public const string Sidetone = "QCIISYS_PTTSTTYPE";
        /// <summary>
        /// PhoneSystemsSet also has a Pretime_ms, holding "DVSLELL_INITDL". The two are different
        /// keys that share one C# name.
        /// </summary>
        public const string Pretime_ms = "QCIISYS_SYSPRETIME";
        /// <summary>
        /// The _sec and _Hz suffixes are part of the names only and do not change the stored
        /// strings.
        /// </summary>
        public const string LongToneDuration_sec = "QCIISYS_LTONEDURAT";
        public const string LimitedPatienceTimer_sec = "QCIISYS_LTDPTCTIME";
    }
}
