/*
 * Turns a radio summary's language setting JSON into a comma-separated string of language
 * descriptions for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ModelConvertor
{
    public static class LanguageSettingConverter
    {
        private const char SPLIT_CHAR = ',';

        public static string Convert2UIDispaly(string radioSummaryLanguageSetting, RadioSummaryDTO rawData)
        {
            if (string.IsNullOrEmpty(radioSummaryLanguageSetting))
            {
                return string.Empty;
            }

            var languageSettings =
                ObjectSerializeUtility.JsonToObject<List<LanguageSettingDesc>>(radioSummaryLanguageSetting);
            if (languageSettings == null || !languageSettings.Any())
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            foreach (var lang in languageSettings)
            {
                string langDesc;
                if (rawData is MatrixRadioSummaryDTO)
                {
                    // Matrix summaries prefer the stored language name. When it is empty, they
                    // fall back to a resource lookup after converting the language ID to a
                    // resource ID. Other summaries look the language ID up as a resource ID
                    // directly.
                    langDesc = string.IsNullOrEmpty(lang.LanguageName)
                        ? PacResourceFactory.Instance().GetStringByResourceID(CommonUtility.PCRLanguageUtility.ToResourceID(lang.LanguageID))
                        : lang.LanguageName;
                }
                else
                {
                    langDesc = PacResourceFactory.Instance().GetStringByResourceID(lang.LanguageID);
                }

                result.Append(langDesc);
                result.Append(SPLIT_CHAR);
            }

            // Each description is followed by a comma, so TrimEnd drops the trailing one:
            // descriptions A and B build "A,B," and return "A,B". It also removes any further
            // trailing commas, such as those left by an empty last description.
            return result.ToString().TrimEnd(SPLIT_CHAR);
        }
    }
}
