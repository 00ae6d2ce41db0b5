using System;
using System.Collections.Generic;
using System.Linq;

using Pritatro.Common.LegacyCustomException;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// The methods related to Language Pack node, call type, TGDLL type, etc.
    /// </summary>
    internal class LanguagePacRelatedUtility : ILanguagePacRelatedUtility
    {
        /// <summary>
        /// (CP value 1, GUI value 1), (CP value 2, GUI value 2), ...
        /// </summary>
        private static readonly List<(string CpValue, string GuiValue)> CpGuiValueTable = new List<(string CpValue, string GuiValue)>
        {
            ("en-us", RC_LANGSELECTLIST_Lov.LANGPACK_EN_US.Key),
            ("ar-ar", RC_LANGSELECTLIST_Lov.LANGPACK_AR_AR.Key),
            ("cz-cz", RC_LANGSELECTLIST_Lov.LANGPACK_CZ_CZ.Key),
            ("de-de", RC_LANGSELECTLIST_Lov.LANGPACK_DE_DE.Key),
            ("es-co", RC_LANGSELECTLIST_Lov.LANGPACK_ES_CO.Key),
            ("fr-fr", RC_LANGSELECTLIST_Lov.LANGPACK_FR_FR.Key),
            ("he-he", RC_LANGSELECTLIST_Lov.LANGPACK_HE_HE.Key),
            ("hu-hu", RC_LANGSELECTLIST_Lov.LANGPACK_HU_HU.Key),
            ("it-it", RC_LANGSELECTLIST_Lov.LANGPACK_IT_IT.Key),
            ("jp-jp", RC_LANGSELECTLIST_Lov.LANGPACK_JP_JP.Key),
            ("ko-kr", RC_LANGSELECTLIST_Lov.LANGPACK_KO_KR.Key),
            ("pl-pl", RC_LANGSELECTLIST_Lov.LANGPACK_PL_PL.Key),
            ("pt-br", RC_LANGSELECTLIST_Lov.LANGPACK_PT_BR.Key),
            ("ru-ru", RC_LANGSELECTLIST_Lov.LANGPACK_RU_RU.Key),
            ("tr-tr", RC_LANGSELECTLIST_Lov.LANGPACK_TR_TR.Key),
            ("zh-cn", RC_LANGSELECTLIST_Lov.LANGPACK_ZH_CN.Key),
            ("zh-zn", RC_LANGSELECTLIST_Lov.LANGPACK_ZH_ZN.Key),

            // For "UX_ENGLISH" and other non-listed languages in RSS
            ("zz-aa", RC_LANGSELECTLIST_Lov.LANGPACK_UR_DF.Key)
        };

        /// <summary>
        /// Get related GUI value by CP value.
        /// </summary>
        /// <param name="cpValue"></param>
        /// <returns></returns>
        /// <exception cref="LegacyCommonException"></exception>
        public string GetGuiValue(string cpValue)
        {
            // FirstOrDefault on a value tuple yields (null, null) when nothing matches, so
            // GuiValue is null and the check below throws; matching is ordinal and case-sensitive,
            // so "EN-US" finds nothing.
            var result = CpGuiValueTable.FirstOrDefault(t => t.CpValue.Equals(cpValue, StringComparison.Ordinal)).GuiValue;

            // An unknown or null code ends here, as does an entry whose GUI key is empty.
            if (string.IsNullOrEmpty(result))
            {
                throw new LegacyCommonException(CommonErrorCode.InputNullOrEmpty, $"{nameof(cpValue)}: <{cpValue}> has no related GUI Value");
            }

            return result;
        }

        /// <summary>
        /// Get related CP value by GUI value.
        /// </summary>
        /// <param name="guiValue"></param>
        /// <returns></returns>
        /// <exception cref="LegacyCommonException"></exception>
        public string GetCpValue(string guiValue)
        {
            // Reverse lookup returns the first row whose GUI key matches, so if two rows ever
            // share a key only the earlier CP value comes back.
            var result = CpGuiValueTable.FirstOrDefault(t => t.GuiValue.Equals(guiValue, StringComparison.Ordinal)).CpValue;

            // A miss gives a default tuple with a null CpValue, reported here instead of being
            // returned.
            if (string.IsNullOrEmpty(result))
            {
                throw new LegacyCommonException(CommonErrorCode.InputNullOrEmpty, $"{nameof(guiValue)}: <{guiValue}> has no related CP Value");
            }

            return result;
        }
    }
}
