using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pritatro.CommonCPS.ResourceRepository
{
    /// <summary>
    /// Extension helpers that give cultures distinct native names where the framework's own names
    /// are ambiguous.
    /// </summary>
    public static class LanguageAssist
    {
        /// <summary>
        /// Keys are upper-case culture names, so the lookup must be done on an upper-cased name;
        /// Hong Kong shares the Traditional label with Taiwan.
        /// </summary>
        static Dictionary<string, string> SpeicalLanguageNativeNames = new Dictionary<string, string>()
        {
            {"ZH-CN", "中文(简体)"},
            {"ZH-TW", "中文(繁體)"},
            {"ZH-HK", "中文(繁體)"}
        };

        /// <summary>
        /// this extended function aims to
        /// amend the display of special language: eg: ZH and ZH-TW both will return "中文" in the past. 
        /// As a result, we cannot distinct ZH 和 ZH-TW.
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string GetCultureNativeName(this CultureInfo cultureInfo)
        {
            // A null culture or the invariant culture (empty name) yields null here.
            string uppercaseName = cultureInfo?.Name.ToUpperInvariant();
            if (string.IsNullOrEmpty(uppercaseName))
            {
                return null;
            }
            if (SpeicalLanguageNativeNames.TryGetValue(uppercaseName, out var originalNativeName))
            {
                return originalNativeName;
            }
            // Any culture not in the table falls back to the framework's native name.
            return cultureInfo?.NativeName;
        }
    }
}
