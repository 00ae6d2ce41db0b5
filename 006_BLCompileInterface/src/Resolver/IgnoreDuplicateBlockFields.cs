/*
 * Keeps a fixed list of field names, filled once by the static constructor before anything reads
 * it. The list is a public, non-readonly field, so other code can replace it or change its entries
 * at run time.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface.Resolver
{
    public static class IgnoreDuplicateBlockFields
    {
        public static List<string> ignoreList;
        /// <summary>
        /// Runs once, before the first access to ignoreList, so every reader sees all fourteen
        /// names. Contains lookups on this List&lt;string&gt; are linear and case-sensitive.
        /// </summary>
        static IgnoreDuplicateBlockFields()
        {
            ignoreList = new List<string>();
            ignoreList.Add("BtnTopButtonShortPressTime");
            ignoreList.Add("BtnPortableTopButtonLongPressTime");
            ignoreList.Add("BtnPortableDataButtonShortPressTime");
            ignoreList.Add("BtnButtonDataButtonLongPressTime");
            ignoreList.Add("RadErgoCfgRSMlTopButtonShortPressTime");
            ignoreList.Add("RadErgoCfgRSMlTopButtonLongPressTime");
            ignoreList.Add("RadErgoCfgKMButtonShortPressTime");
            ignoreList.Add("RadErgoCfgKMButtonLongPressTime");
            ignoreList.Add("RadErgoCfgSmartKeyFobShortPressTime");
            ignoreList.Add("RadErgoCfgSmartKeyFobLongPressTime");
            ignoreList.Add("RadErgCtrlHeadO3GeneralShortKeyPressTime");
            ignoreList.Add("RadErgCtrlHeadO3GeneralLongKeyPressTime");
            ignoreList.Add("O9CHTopFunctionProgrammableButtonLongKeyPressTime");
            ignoreList.Add("O9CHTopFunctionProgrammableButtonShortKeyPressTime");
        }
    }
}
