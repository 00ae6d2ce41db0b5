/*
 * Lists three audio profile levels for volume boost as name and code pairs in which each code is
 * one less than the level number; for example, AUDIO_PROFILE_LEVEL_3 has code 2.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Volume Boost
    /// </summary>
    [Serializable()]
    public static class SURC_VOLUMEBOOST_Lov
    {
        public static readonly KeyValuePair<string, int?> AUDIO_PROFILE_LEVEL_1 = new KeyValuePair<string, int?>("AUDIO_PROFILE_LEVEL_1", 0);
        public static readonly KeyValuePair<string, int?> AUDIO_PROFILE_LEVEL_2 = new KeyValuePair<string, int?>("AUDIO_PROFILE_LEVEL_2", 1);
        public static readonly KeyValuePair<string, int?> AUDIO_PROFILE_LEVEL_3 = new KeyValuePair<string, int?>("AUDIO_PROFILE_LEVEL_3", 2);
    }
}
