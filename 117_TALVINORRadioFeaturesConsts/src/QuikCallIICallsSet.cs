/*
 * Holds the string keys for call entries as public constants. Most names are descriptive, and a
 * few embed their key where a plain name was already in use.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class QuikCallIICallsSet
    {
        public const string ContactName = "QU_CALLENTRYALIAS";
        public const string Quik_CallIISystem = "QU_QCIISYS";
        /// <summary>
        /// This key is RevertChannel's key with "_Zone" appended. The two are separate keys.
        /// </summary>
        public const string QU_RVRTPERS_Zone = "QU_RVRTPERS_Zone";
        public const string RevertChannel = "QU_RVRTPERS";
        public const string CallFormat = "QU_CALLFORMAT";
        public const string ToneAFreq_Hz = "QU_TONEATXFRE";
        public const string Code = "QU_CODEA";
        public const string ToneBFreq_Hz = "QU_TONEBTXFRE";
        /// <summary>
        /// The name Code already holds "QU_CODEA", and two members of one class cannot share a
        /// name, so this member carries its key in its name.
        /// </summary>
        public const string Code_QU_CODEB = "QU_CODEB";
        public const string StripTPL_DPL = "QU_STRIPPLDPL";
    }
}
