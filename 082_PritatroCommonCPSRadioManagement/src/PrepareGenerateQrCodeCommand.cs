/*
 * Provides helpers for commands that prepare QR-code generation. They load the country code, time
 * zone and language lists from CSV files in the resources folder under the application base
 * directory, and each loader drops the header line. A language code is kept only when .NET
 * recognizes it as a culture, and each kept code is paired with that culture's native name.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class PrepareGenerateQrCodeCommand : CommandBase
    {
        /// <summary>
        /// These are the Unicode left-to-right and right-to-left marks. One is appended to a native
        /// name that ends in punctuation, so that the punctuation follows the culture's text
        /// direction.
        /// </summary>
        protected const char LRM = '\u200E';
        protected const char RLM = '\u200F';
        protected const string LANGUAGE_NODE = "lang";
        protected const string COUNTRY_NODE = "countrycode";
        protected const string TIMEZONE_NODE = "timezone";
        protected const string DEFAULT_QRCODE = "Pritatro Solutions";

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected List<string> GetInstalledLanguages(List<string> languages)
        {
            var result = new List<string>();
            foreach (var language in languages)
            {
                // Null or blank entries are skipped. Underscores become hyphens for the culture
                // lookup, e.g. "zh_CN" is looked up as "zh-CN".
                string lang = language?.Trim().Replace('_', '-');
                if (!string.IsNullOrEmpty(lang))
                {
                    try
                    {
                        // A code .NET does not know raises CultureNotFoundException, and that
                        // entry is dropped.
                        CultureInfo culture = new CultureInfo(lang);
                        string name = LanguageAssist.GetCultureNativeName(culture);
                        if (!string.IsNullOrEmpty(name) && char.IsPunctuation(name[name.Length - 1]))
                        {
                            char markerFlag = culture.TextInfo.IsRightToLeft ? RLM : LRM;
                            name += markerFlag;
                        }

                        // The entry is built from the original line, not the normalized code, so
                        // "zh_CN" stays "zh_CN, " followed by the native name.
                        result.Add(language + ", " + name);
                    }
                    catch (CultureNotFoundException)
                    {
                        //do nothing
                    }
                }
            }
            return result;
        }

        protected List<string> LoadCountryCode()
        {
            // Encoding.Default reads the file in the system's default code page, and the lines are
            // returned unparsed; a missing file throws from File.ReadAllLines.
            var xml = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"\resources\countrycode.csv", Encoding.Default);
            return xml.Skip(1).ToList();
        }

        protected List<string> LoadTimeZone()
        {
            var xml = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"\resources\timezones.csv", Encoding.Default);
            return xml.Skip(1).ToList();
        }

        protected List<string> LoadLanguages(string fileName)
        {
            List<string> langs = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"\resources\" + fileName, Encoding.Default).Skip(1).ToList();
            return GetInstalledLanguages(langs);
        }

    }
}
