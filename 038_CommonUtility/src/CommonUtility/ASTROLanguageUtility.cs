/*
 * Translates between language-pack locale codes such as "fr-ca" and ASTROLanguageSelection enum
 * names, and decides from firmware version strings whether a language pack can be used. Every
 * version check reads the string the same way: a leading letter of R, D or B, then a two-digit
 * minor number at positions 1 and 2, with R builds needing a minor one higher than D or B builds.
 * ConvertLanguageID2LPID feeds CreateFakeLanguagePackage and GetLanguageSettingInfoForRadio, and
 * the codes it yields come back through ConvertLPID2LanguageID. The fake packs carry version
 * "0.0", which FilterFakeLPForTemplateMode later removes. The class holds no state, so its methods
 * can be called in any order.
 */
namespace CommonUtility
{
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Pritatro.CommonCPS.Server.EntityModel;
    using RFResourceRepository;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// ASTRO language package helper.
    /// </summary>
    public class ASTROLanguageUtility
    {
        /// <summary>
        /// Const fake Language Pack Version.
        /// </summary>
        public const string CONST_FAKELPPACKAGE_VER = "0.0";

        /// <summary>
        /// The minimum FW release that can support language package feature.
        /// </summary>
        public const string CONST_LANGUAGEPACKAGESUPPORTED_FWVER = "R08.00.00";

        /// <summary>
        /// Gets a new instance.
        /// </summary>
        public static ASTROLanguageUtility Instance
        {
            // Each read builds a new object, so instances share nothing and no singleton is kept.
            get { return new ASTROLanguageUtility(); }
        }

        /// <summary>
        /// Filter out fake LP for template editing mode.
        /// </summary>
        /// <param name="availableLpSummaryList">available LP summary list.</param>
        public static void FilterFakeLPForTemplateMode(List<ASTROLanguagePackSummary> availableLpSummaryList)
        {
            // A null or empty list is left as it is; otherwise the caller's list is changed in
            // place.
            if (availableLpSummaryList == null || !availableLpSummaryList.Any())
            {
                return;
            }

            // ToList takes a copy of the matches first, because removing items from a List while a
            // Where query over it is still enumerating would throw InvalidOperationException. The
            // match on "0.0" ignores case and catches the packs made by CreateFakeLanguagePackage.
            foreach (var fakeLp in availableLpSummaryList.Where(q => string.Equals(q.PackageVersion, CONST_FAKELPPACKAGE_VER, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                availableLpSummaryList.Remove(fakeLp);
            }
        }

        /// <summary>
        /// Check whether the current selected language package is supported by the firmware.
        /// </summary>
        /// <param name="currentRadioFWVersion">current firmware version.</param>
        /// <param name="languagePackID">selected language package ID.</param>
        /// <returns>true if supported.</returns>
        public bool IsSupportedLanguagePack(string currentRadioFWVersion, string languagePackID)
        {
            // The ID is compared with the enum member's name, so English gives false here before
            // any version parsing happens.
            if (languagePackID == ASTROLanguageSelection.ID_ENGLISH.ToString())
            {
                return false;
            }

            return IsSupportedLanguagePack7Dot12(currentRadioFWVersion, languagePackID);
        }

        /// <summary>
        /// Determines whether the supported language pack version is.
        /// </summary>
        /// <param name="currentRadioFWVersion">The current radio FW version.</param>
        /// <param name="languagePackID">The language pack identifier.</param>
        /// <returns>
        ///   <c>true</c> if supported language pack version; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSupportedLanguagePack7Dot12(string currentRadioFWVersion, string languagePackID)
        {
            short minor;
            // Substring(1, 2) takes the two characters after the leading letter, so "R08.00.00"
            // gives 8. If those characters are not a number, the method returns false. A string
            // shorter than three characters throws instead.
            if (short.TryParse(currentRadioFWVersion.Substring(1, 2), out minor) == false)
            {
                return false;
            }

            // Arabic needs a higher floor than the other languages: an R build with minor 10 or
            // more, or a D or B build with minor 9 or more. For example, "D09.01.00" passes and
            // "R09.05.00" fails.
            if (languagePackID == ASTROLanguageSelection.ID_ARABIC.ToString())
            {
                if (!(currentRadioFWVersion.StartsWith("R", StringComparison.Ordinal) && minor >= 10))
                {
                    if (!((currentRadioFWVersion.StartsWith("D", StringComparison.Ordinal) || currentRadioFWVersion.StartsWith("B", StringComparison.Ordinal)) && minor >= 9))
                    {
                        return false;
                    }
                }

                return true;
            }

            // All other IDs need an R minor of at least 8 or a D or B minor of at least 7. Any
            // other leading letter fails whatever its number, so "R07.12.00" gives false.
            if (!(currentRadioFWVersion.StartsWith("R", StringComparison.Ordinal) && minor >= 8))
            {
                if (!((currentRadioFWVersion.StartsWith("D", StringComparison.Ordinal) || currentRadioFWVersion.StartsWith("B", StringComparison.Ordinal)) && minor >= 7))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Convert LPID to Language ID.
        /// </summary>
        /// <param name="lpID">lpID.</param>
        /// <returns>LanguageID.</returns>
        public string ConvertLPID2LanguageID(string lpID)
        {
            // Upper-casing makes the match case-insensitive. Any code not listed, such as "en-au",
            // falls through to English.
            switch (lpID.ToUpperInvariant())
            {
                case "FR-CA":
                    return ASTROLanguageSelection.ID_FRENCH.ToString();

                case "ES-ES":
                    return ASTROLanguageSelection.ID_SPANISH.ToString();

                case "PT-PT":
                    return ASTROLanguageSelection.ID_PORTUGUESE.ToString();

                case "ID-ID":
                    return ASTROLanguageSelection.ID_BAHASA.ToString();

                case "HE-IL":
                    return ASTROLanguageSelection.ID_HEBREW.ToString();

                case "RU-RU":
                    return ASTROLanguageSelection.ID_RUSSIAN.ToString();

                case "ZH-TW":
                    return ASTROLanguageSelection.ID_CHINESETRADITIONAL.ToString();

                case "AR-AR":
                    return ASTROLanguageSelection.ID_ARABIC.ToString();

                default:
                    return ASTROLanguageSelection.ID_ENGLISH.ToString();
            }
        }

        /// <summary>
        /// convert LeguageID to LPID.
        /// </summary>
        /// <param name="languageID">languageID.</param>
        /// <returns>LPID.</returns>
        public string ConvertLanguageID2LPID(string languageID)
        {
            // Enum.Parse here is case-sensitive and throws ArgumentException on a name it does not
            // know. It also accepts a numeric string and resolves it by the member's underlying
            // value.
            ASTROLanguageSelection enumLanguageID = (ASTROLanguageSelection)Enum.Parse(typeof(ASTROLanguageSelection), languageID);

            switch (enumLanguageID)
            {
                case ASTROLanguageSelection.ID_FRENCH:
                    return "fr-ca";

                case ASTROLanguageSelection.ID_SPANISH:
                    return "es-es";

                case ASTROLanguageSelection.ID_PORTUGUESE:
                    return "pt-pt";

                case ASTROLanguageSelection.ID_BAHASA:
                    return "id-id";

                case ASTROLanguageSelection.ID_HEBREW:
                    return "he-il";

                case ASTROLanguageSelection.ID_RUSSIAN:
                    return "ru-ru";

                case ASTROLanguageSelection.ID_CHINESETRADITIONAL:
                    return "zh-tw";

                case ASTROLanguageSelection.ID_ARABIC:
                    return "ar-ar";

                case ASTROLanguageSelection.ID_ENGLISH_AU:
                    return "en-au";

                // The Argentine, Chilean and Colombian Spanish variants share "es-es" with
                // ID_SPANISH, so ConvertLPID2LanguageID maps all of them back to ID_SPANISH.
                case ASTROLanguageSelection.ID_SPANISH_AR:
                    return "es-es";

                case ASTROLanguageSelection.ID_SPANISH_CL:
                    return "es-es";

                case ASTROLanguageSelection.ID_SPANISH_CO:
                    return "es-es";

                // ID_ENGLISH and any other unlisted member give an empty string, and
                // ConvertLPID2LanguageID maps that back to English.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// convert LeguageID to LPID.
        /// </summary>
        /// <param name="languageID">languageID.</param>
        /// <returns>LPID.</returns>
        public string ConvertLanguageID2VC(string languageID)
        {
            // Parsing works as in ConvertLanguageID2LPID, but the lookup table differs: the
            // Chilean and Colombian variants share one result, and every member not listed,
            // English included, gets the default.
            ASTROLanguageSelection enumLanguageID = (ASTROLanguageSelection)Enum.Parse(typeof(ASTROLanguageSelection), languageID);

            switch (enumLanguageID)
            {
                case ASTROLanguageSelection.ID_FRENCH:
                    return "amelie";
                case ASTROLanguageSelection.ID_ENGLISH_AU:
                    return "karen";
                case ASTROLanguageSelection.ID_PORTUGUESE:
                    return "luciana";
                case ASTROLanguageSelection.ID_SPANISH:
                    return "paulina";
                case ASTROLanguageSelection.ID_SPANISH_AR:
                    return "diego";
                case ASTROLanguageSelection.ID_SPANISH_CL:
                    return "carlos";
                case ASTROLanguageSelection.ID_SPANISH_CO:
                    return "carlos";
                default:
                    return "samantha";
            }
        }

        /// <summary>
        /// Check the legacy file compatibility.
        /// </summary>
        /// <param name="languagePackID">language Pack ID.</param>
        /// <param name="firmwareVersion">firmwareVersion.</param>
        /// <param name="isPortable">isPortable.</param>
        /// <returns>return the result whether is is compatibility.</returns>
        public bool IsFirmwareLPCompatible(string languagePackID, string firmwareVersion, bool isPortable)
        {
            string warningCode = string.Empty;
            // This overload delegates to the four-argument form and throws away the warning code.
            return IsFirmwareLPCompatible(languagePackID, firmwareVersion, isPortable, out warningCode);
        }

        /// <summary>
        /// check LP.
        /// </summary>
        /// <param name="languagePackID">languagePackID.</param>
        /// <param name="firmwareVersion">firmwareVersion.</param>
        /// <param name="isPortable">isPortable.</param>
        /// <param name="warningCode">warningCode.</param>
        /// <returns>return if Granted.</returns>
        public bool IsFirmwareLPCompatible(string languagePackID, string firmwareVersion, bool isPortable, out string warningCode)
        {
            short minor = 0; //// The two digits after the leading letter of firmware version. Eg. 07 in R07.03.01
            warningCode = string.Empty;
            try
            {
                // Convert.ToInt16 in base 10 throws on non-digits. Substring throws on a short or
                // null string. The bare catch turns all of these into false with an empty
                // warningCode.
                minor = Convert.ToInt16(firmwareVersion.Substring(1, 2), 10);
            }
            catch
            {
                return false;
            }

            // IDs outside these seven, for example Arabic or Bahasa, are treated as compatible at
            // once, with no version check.
            if (languagePackID != ASTROLanguageSelection.ID_ENGLISH.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_FRENCH.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_SPANISH.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_PORTUGUESE.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_HEBREW.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_RUSSIAN.ToString() &&
                languagePackID != ASTROLanguageSelection.ID_CHINESETRADITIONAL.ToString())
            {
                return true;
            }
            else if ((firmwareVersion.StartsWith("R", StringComparison.Ordinal) && minor >= 8) ||
                     ((firmwareVersion.StartsWith("D", StringComparison.Ordinal) || firmwareVersion.StartsWith("B", StringComparison.Ordinal)) && minor >= 7))
            {
                // From R minor 8 or D/B minor 7 upward, all seven listed languages are compatible.
                // Every later band only decides whether warningCode is set, and each one still
                // ends at the final return false.
                return true;
            }
            else if ((firmwareVersion.StartsWith("R", StringComparison.Ordinal) && minor < 5) ||
                     ((firmwareVersion.StartsWith("D", StringComparison.Ordinal) || firmwareVersion.StartsWith("B", StringComparison.Ordinal)) && minor < 4))
            {
                // Below R05 or D/B04, only English, French, Spanish and Portuguese leave
                // warningCode empty. Hebrew, Russian and Chinese Traditional set it. A leading
                // letter other than R, D or B matches no band, so it returns false with an empty
                // warningCode.
                if (languagePackID != ASTROLanguageSelection.ID_ENGLISH.ToString() &&
                    languagePackID != ASTROLanguageSelection.ID_FRENCH.ToString() &&
                    languagePackID != ASTROLanguageSelection.ID_SPANISH.ToString() &&
                    languagePackID != ASTROLanguageSelection.ID_PORTUGUESE.ToString())
                {
                    warningCode = "LP_Radio_display_Language_Not_Supported_By_this_radio";
                }
            }
            else if ((firmwareVersion.StartsWith("R", StringComparison.Ordinal) && minor == 5) ||
                     ((firmwareVersion.StartsWith("D", StringComparison.Ordinal) || firmwareVersion.StartsWith("B", StringComparison.Ordinal)) &&
                     minor == 4))
            {
                // Because && binds tighter than ||, this reads as (not one of the five) or
                // (non-portable and Hebrew). Hebrew with isPortable true gets no warning, and with
                // isPortable false it does.
                if (languagePackID != ASTROLanguageSelection.ID_ENGLISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_FRENCH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_SPANISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_PORTUGUESE.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_HEBREW.ToString() || !isPortable && languagePackID == ASTROLanguageSelection.ID_HEBREW.ToString())
                {
                    warningCode = "LP_Radio_display_Language_Not_Supported_By_this_radio";
                }
            }
            else if ((firmwareVersion.StartsWith("R", StringComparison.Ordinal) && minor == 6)
                     || ((firmwareVersion.StartsWith("D", StringComparison.Ordinal) || firmwareVersion.StartsWith("B", StringComparison.Ordinal)) && minor == 5))
            {
                // At R06 or D/B05, Russian joins the accepted set. Both Hebrew and Russian still
                // warn when the radio is not portable.
                if (languagePackID != ASTROLanguageSelection.ID_ENGLISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_FRENCH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_SPANISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_PORTUGUESE.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_HEBREW.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_RUSSIAN.ToString() || (
                      !isPortable && languagePackID == ASTROLanguageSelection.ID_HEBREW.ToString()
                      || !isPortable && languagePackID == ASTROLanguageSelection.ID_RUSSIAN.ToString()))
                {
                    warningCode = "LP_Radio_display_Language_Not_Supported_By_this_radio";
                }
            }
            else if ((firmwareVersion.StartsWith("R", StringComparison.Ordinal) && minor == 7)
                      || ((firmwareVersion.StartsWith("D", StringComparison.Ordinal) || firmwareVersion.StartsWith("B", StringComparison.Ordinal)) && minor == 6))
            {
                // At R07 or D/B06, Chinese Traditional is accepted on portables only, and Hebrew
                // and Russian are accepted on both kinds of radio. For example, "R07.12.00",
                // portable, Chinese Traditional gives no warning but still returns false.
                if (languagePackID != ASTROLanguageSelection.ID_ENGLISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_FRENCH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_SPANISH.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_PORTUGUESE.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_HEBREW.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_RUSSIAN.ToString()
                      && languagePackID != ASTROLanguageSelection.ID_CHINESETRADITIONAL.ToString() || (
                      !isPortable && languagePackID == ASTROLanguageSelection.ID_CHINESETRADITIONAL.ToString()))
                {
                    warningCode = "LP_Radio_display_Language_Not_Supported_By_this_radio";
                }
            }

            // Every path that reaches this point returns false. Callers can tell the cases apart
            // only by whether warningCode is empty.
            return false;
        }

        /// <summary>
        /// Checks the FW Support Current Language.
        /// </summary>
        /// <param name="hostVersion">hostVersion.</param>
        /// <param name="languageID">The language i.d.</param>
        /// <returns>return if Granted.</returns>
        public bool IsFirmwareSupportCurrentLanguage(string hostVersion, string languageID)
        {
            // English returns true before parsing, so even a malformed version string is accepted
            // for it.
            if (languageID == ASTROLanguageSelection.ID_ENGLISH.ToString())
            {
                return true;
            }

            short minor = 0; //// The two digits after the leading letter of firmware version. Eg. 07 in R07.03.01
            try
            {
                // Parsing here matches IsFirmwareLPCompatible, and any exception gives false.
                minor = Convert.ToInt16(hostVersion.Substring(1, 2), 10);
            }
            catch
            {
                return false;
            }

            // Arabic uses the same floors as IsSupportedLanguagePack7Dot12: an R minor of at least
            // 10, or a D or B minor of at least 9.
            if (languageID == ASTROLanguageSelection.ID_ARABIC.ToString())
            {
                if (!(hostVersion.StartsWith("R", StringComparison.Ordinal) && minor >= 10))
                {
                    if (!((hostVersion.StartsWith("D", StringComparison.Ordinal) || hostVersion.StartsWith("B", StringComparison.Ordinal)) && minor >= 9))
                    {
                        return false;
                    }
                }

                return true;
            }

            ////Now other languages are supported by all the firmware versions.
            return true;
        }

        /// <summary>
        /// Create Fake LanguagePack.
        /// </summary>
        /// <param name="lpID">lp ID.</param>
        /// <returns>return ASTROLanguagePack.</returns>
        public ASTROLanguagePack CreateFakeLanguagePackage(string lpID)
        {
            // The argument is an enum member name, not a locale code. It is converted twice, once
            // for LpID and once for the resource key, where '-' becomes '_'. For example,
            // ID_FRENCH gives LpID "fr-ca" and resource key "fr_ca".
            ASTROLanguagePack fakeASTROLanguagePack = new ASTROLanguagePack()
            {
                LpID = ConvertLanguageID2LPID(lpID),
                PackageLanguage = RFResourceRepository.ASTROResourceHelper.Instance().GetRFResourceValueByResourceID(ConvertLanguageID2LPID(lpID).Replace('-', '_'), null)
            };

            // A fresh Guid on each call keeps two fake packs for the same language from sharing a
            // Uuid.
            fakeASTROLanguagePack.Uuid = Guid.NewGuid();
            // The "0.0" version is the marker that FilterFakeLPForTemplateMode matches on.
            fakeASTROLanguagePack.PackageVersion = CONST_FAKELPPACKAGE_VER;
            return fakeASTROLanguagePack;
        }

        /// <summary>
        /// Parses Language ID And Version.
        /// </summary>
        /// <param name="source">source.</param>
        /// <param name="packID">pack ID.</param>
        /// <param name="version">version.</param>
        /// <returns>return True or false.</returns>
        public bool ParseLanguageIDAndVersion(string source, out string packID, out string version)
        {
            // The "dat_" prefix is matched case-sensitively. A source shorter than four characters
            // throws rather than returning false.
            if ("dat_" == source.Substring(0, 4))
            {
                source = source.Substring(4);
                // packID is everything before the first underscore after the prefix. Worked
                // example: "dat_fr-ca_1.2.bin" becomes "fr-ca_1.2.bin", giving packID "fr-ca" and
                // a remainder of "1.2.bin". If there is no underscore, IndexOf returns -1 and
                // Substring throws.
                packID = source.Substring(0, source.IndexOf('_'));
                source = source.Substring(source.IndexOf('_') + 1);
                // The version ends at the last dot, so "1.2.bin" gives "1.2": only the final
                // extension is dropped. If there is no dot, LastIndexOf returns -1 and Substring
                // throws.
                version = source.Substring(0, source.LastIndexOf('.'));
                return true;
            }
            else
            {
                packID = string.Empty;
                version = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// DetermineIsRadioUpgradeHostGreaterThan07_12.
        /// </summary>
        /// <param name="radioHostVer">The radio host version.</param>
        /// <param name="cvnHostVer">The CVN host i.d.</param>
        /// <returns>returns if the Radio Upgrade Host Greater Than 07_12.</returns>
        public bool IsRadioUpgradeHostGreaterThan_7_12(string radioHostVer, string cvnHostVer)
        {
            short minorRadioHostVer = 0;
            short minorCVNHostVer = 0;

            // The TryParse results are ignored. A failed parse leaves 0, which fails every
            // threshold below, so an unreadable minor counts as older.
            short.TryParse(radioHostVer.Substring(1, 2), out minorRadioHostVer);
            short.TryParse(cvnHostVer.Substring(1, 2), out minorCVNHostVer);

            // This is true only when both the radio version and the CVN version reach R minor 8 or
            // D/B minor 7.
            if ((radioHostVer.StartsWith("R", StringComparison.Ordinal) && minorRadioHostVer >= 8) ||
                     ((radioHostVer.StartsWith("D", StringComparison.Ordinal) || radioHostVer.StartsWith("B", StringComparison.Ordinal)) && minorRadioHostVer >= 7))
            {
                if ((cvnHostVer.StartsWith("R", StringComparison.Ordinal) && minorCVNHostVer >= 8) ||
                         ((cvnHostVer.StartsWith("D", StringComparison.Ordinal) || cvnHostVer.StartsWith("B", StringComparison.Ordinal)) && minorCVNHostVer >= 7))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// DetermineRadioUpgradeCross7_12.
        /// </summary>
        /// <param name="radioHostVer">The radio host version.</param>
        /// <param name="cvnHostVer">The CVN host i.d.</param>
        /// <returns>returns if the Radio Upgrade Cross 07_12.</returns>
        public bool IsRadioUpgradeCross7_12(string radioHostVer, string cvnHostVer)
        {
            short minorRadioHostVer = 0;
            short minorCVNHostVer = 0;

            short.TryParse(radioHostVer.Substring(1, 2), out minorRadioHostVer);
            short.TryParse(cvnHostVer.Substring(1, 2), out minorCVNHostVer);

            // This is true only when the radio is below that threshold and the CVN version reaches
            // it. For example, radio "R07.12.00" with CVN "R08.00.00" gives true, and the reverse
            // pair gives false.
            if (!(radioHostVer.StartsWith("R", StringComparison.Ordinal) && minorRadioHostVer >= 8) &&
                     !((radioHostVer.StartsWith("D", StringComparison.Ordinal) || radioHostVer.StartsWith("B", StringComparison.Ordinal)) && minorRadioHostVer >= 7))
            {
                if ((cvnHostVer.StartsWith("R", StringComparison.Ordinal) && minorCVNHostVer >= 8) ||
                         ((cvnHostVer.StartsWith("D", StringComparison.Ordinal) || cvnHostVer.StartsWith("B", StringComparison.Ordinal)) && minorCVNHostVer >= 7))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works out a template's language as an enum name and returns it as JSON for the radio.
        /// </summary>
        public string GetLanguageSettingInfoForRadio(APXTemplate template)
        {
            string strLanguageID = "";
            // When a pack is linked, its LpID decides the language. Otherwise LanguageIndex is
            // turned into a code and back again, and a null index becomes "", which maps to
            // English. That round trip merges variants: ID_SPANISH_AR comes back as ID_SPANISH,
            // and ID_ENGLISH_AU comes back as ID_ENGLISH.
            if (template.LanguagePackUuid.HasValue)
            {
                strLanguageID = ConvertLPID2LanguageID(template.ASTROLanguagePack.LpID);
            }
            else
            {
                strLanguageID = ConvertLPID2LanguageID(template.LanguageIndex.HasValue ? ConvertLanguageID2LPID(template.LanguageIndex.ToString()) : "");
            }
            // The result is a one-element list of LanguageSettingDesc, so it serializes as a JSON
            // array rather than a single object.
            return ObjectSerializeUtility.ObjectToJson(new List<LanguageSettingDesc> { new LanguageSettingDesc { LanguageID = strLanguageID } });
        }
    }
}
