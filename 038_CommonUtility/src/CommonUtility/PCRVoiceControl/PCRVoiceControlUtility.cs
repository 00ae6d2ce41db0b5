using System;
using System.Collections.Generic;

namespace CommonUtility.PCRVoiceControl
{
    /// <summary>
    /// Tells whether a text-to-speech language pack is in a language that voice control supports
    /// (116's TTS pack rule and 084's language pack field call it while voice control is enabled).
    /// </summary>
    public static class PCRVoiceControlUtility
    {
        /// <summary>
        /// Languages voice control supports. No file shows this list, so it stays empty: while
        /// voice control is enabled every pack but NONE counts as unsupported.
        /// </summary>
        private static readonly HashSet<string> VoiceControlSupportedLanguages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static bool IsTTSPackInVoiceControlSupportedLanguage(string ttsPack)
        {
            return !string.IsNullOrEmpty(ttsPack) && VoiceControlSupportedLanguages.Contains(ttsPack);
        }
    }
}
