/*
 * Converts language-pack IDs between the form stored on language-pack entities and the
 * configuration form. It swaps '_' and '-' and passes IDs through a small table of special cases.
 * It also serializes a template's packs into a JSON list of language settings for a radio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace CommonUtility
{
    public static class PCRLanguageUtility
    {
        public const string CONST_FAKELPPACKAGE_VER = "0.0";
        /// <summary>
        /// Each entry is (pack ID, unified ID, family). ToUnifyConfigID matches on the first item,
        /// and ToLanguagePackID matches on the second item plus the family, using case-sensitive
        /// equality.
        /// </summary>
        private static List<Tuple<string, string, LanguagePackFamily>> SpecialPackageIDToUnifiedIDMapping = new List<Tuple<string, string, LanguagePackFamily>>()
        {
            new Tuple<string, string, LanguagePackFamily>("ja-jp", "jp-jp", LanguagePackFamily.TiTan),
        };

        /// <summary>
        /// used for CPLProperties  to  LpPackModelEntity
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns>
        public static string ToUnifyConfigID(this string packageId)
        {
            // For example, "ja_jp" becomes "ja-jp" and then "jp-jp" through the table, while
            // "en_us" only becomes "en-us".
            packageId = packageId.Replace('_', '-');
            var recordInMapping = SpecialPackageIDToUnifiedIDMapping.FirstOrDefault(x => x.Item1 == packageId);
            if (recordInMapping != null)
            {
                return recordInMapping.Item2;
            }
            else
            {
                return packageId;
            }
        }

        /// <summary>
        /// used for LpPackModelEntity to CPLProperties
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public static string ToLanguagePackID(string configID, int? languagePackFamily)
        {
            configID = configID.Replace('_', '-');
            // The reverse mapping applies only when a family is given and it equals the entry's
            // family, so "jp-jp" with a null family comes back unchanged.
            var recordInMapping = SpecialPackageIDToUnifiedIDMapping.FirstOrDefault(x => x.Item2 == configID && languagePackFamily.HasValue && (int)x.Item3 == languagePackFamily.Value);
            if (recordInMapping != null)
            {
                return recordInMapping.Item1;
            }
            else
            {
                return configID;
            }
        }

        

        public static string ToResourceID(string packID)
        {
            return packID.Replace('-', '_');
        }
        
        public static string GetLanguageSettingInfoForRadio(MatrixTemplate template)
        {
            string languageSettingInfo = "";
            List<LanguageSettingDesc> descs = new List<LanguageSettingDesc>();
            // With no packs the result is an empty string, not an empty JSON list. Each serialized
            // entry carries only LanguageID.
            if (template.PCRLanguagePacks.Any())
            {
                foreach (var targetPack in template.PCRLanguagePacks)
                {
                    descs.Add(new LanguageSettingDesc()
                    {
                        LanguageID = PCRLanguageUtility.ToLanguagePackID(targetPack.PackageID, targetPack.LanguagePackFamily),
                    });
                }
                languageSettingInfo = ObjectSerializeUtility.ObjectToJson(descs);
            }
            return languageSettingInfo;
        }
    }
}
