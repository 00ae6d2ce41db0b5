using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    /// <summary>
    /// Code for generating Phonotactix SMS Configuration strings.
    /// </summary>
    internal class TTSRuleSet : IRuleSet
    {
        #region Class variables
        /// <summary>
        /// Size limits for the generated ruleset, measured in blocks.
        /// </summary>
        internal const UInt32 TTSRULESET_BLOCK_SIZE = 974;
        internal const UInt32 TTSRULESET_MAX_BLOCKS = 68;

        //Header variables
        private Dictionary<string, string> rules;
        /// <summary>
        /// Header keys and values written under [header], seeded with the defaults.
        /// </summary>
        private Dictionary<string, string> headers;
        #endregion

        #region Constructors
        /// <summary>
        /// This method takes a valid ruleset string and parases it
        /// into the current data structure.
        /// </summary>
        /// <param name="rulesetString">Valid ruleset string</param>
        public TTSRuleSet(string rulesetString) : this()
        {
            // Duplicate keys throw, but ParseRuleset already rejects duplicates through
            // Dictionary.Add.
            foreach (KeyValuePair<string, string> pair in ParseRuleset(rulesetString))
            {
                this.rules.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Header lines take the form "key = value" and data lines the form "/pattern/flags --&gt;
        /// \"value\"".
        /// </summary>
        private static readonly string[] headerSeparators = new string[] { "=" };
        private static readonly string[] dataSeparators = new string[] { "-->" };

        /// <summary>
        /// Constructor for recreating a ruleset from a dictionary of rules.
        /// </summary>
        /// <param name="rulesetRules">Ruleset dictionary of Key/Values</param>
        public TTSRuleSet(Dictionary<string, string> rulesetRules) : this()
        {
            foreach (KeyValuePair<string, string> pair in rulesetRules)
            {
                this.rules.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Base constructor for generating a ruleset from scratch.
        /// </summary>
        public TTSRuleSet()
        {
            // Class Varaibles
            rules = new Dictionary<string, string>();
            headers = GetDefaultHeader();
        }
        #endregion

        #region Special Char Escape Mapping Setup

        //Special character escaping
        private static readonly string processedMarkerCharacter = Char.ConvertFromUtf32(0xE001);
        /// <summary>
        /// Matches a word that is not already preceded by the marker. Group 1 keeps the preceding
        /// character, or the line start, so valuePrependString "$1" can restore it.
        /// </summary>
        private static readonly string keyPrependString = "([^" + processedMarkerCharacter + "]|^)\\b";
        private static readonly string valuePrependString = "$1";
        private static readonly string keyAppendString = "\\b";

        //Escaping a string for use in a ruleset
        private static List<Tuple<string, string>> specialCharEscaping = new List<Tuple<string, string>>
        {
            new Tuple<string,string>("\\","\\\\"),
            new Tuple<string,string>("/","\\/"),
            new Tuple<string,string>("^","\\^"),
            new Tuple<string,string>("$","\\$"),
            new Tuple<string,string>(".","\\."),
            new Tuple<string,string>("|","\\|"),
            new Tuple<string,string>("?","\\?"),
            new Tuple<string,string>("*","\\*"),
            new Tuple<string,string>("+","\\+"),
            new Tuple<string,string>("(","\\("),
            new Tuple<string,string>(")","\\)"),
            new Tuple<string,string>("[","\\["),
            new Tuple<string,string>("{","\\{"),
            // " is not considered a special char, so it is removed straight away
            new Tuple<string,string>("\"", "")
        };

        #endregion

        #region Ruleset Interface Functions
        /// <summary>
        /// The header and data sections are joined by CRLF, while the lines inside each section end
        /// in LF.
        /// </summary>
        string IRuleSet.GenerateRulesetString()
        {
            return GenerateHeaderString() + "\r\n" + GenerateDataString();
        }

        /// <summary>
        /// Blank or whitespace keys are silently ignored, and an existing key is overwritten.
        /// </summary>
        void IRuleSet.SetRule(string key, string pronunciation)
        {
            if (!string.IsNullOrWhiteSpace(key))
            {
                if (!rules.ContainsKey(key))
                {
                    rules.Add(key, string.Empty);
                }
                rules[key] = pronunciation;
            }
        }

        void IRuleSet.DeleteRule(string key)
        {
            rules.Remove(key);
        }

        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        string IRuleSet.GetRuleValue(string key)
        {
            string pronunciation = null;
            rules.TryGetValue(key, out pronunciation);

            return pronunciation;
        }

        Dictionary<string, string> IRuleSet.GetRules()
        {
            // Returns a copy, so changes made by the caller do not reach this ruleset.
            return new Dictionary<string, string>(rules);
        }
        #endregion

        #region String Serializers
        /// <summary>
        /// Generates the ruleset header section string.
        /// </summary>
        /// <returns>Ruleset Header Section String</returns>
        private string GenerateHeaderString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[header]");
            foreach (KeyValuePair<string, string> header in headers)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}\n", header.Key, header.Value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Generates the ruleset data section string.
        /// </summary>
        /// <returns>Ruleset Data Section String</returns>
        private string GenerateDataString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[data]");
            foreach (KeyValuePair<string, string> data in rules)
            {
                // Both sides are escaped before the regex text is built, so characters such as "."
                // match literally.
                string writtenForm = EscapeInput(data.Key);
                string dataForm = EscapeInput(data.Value);

                string prependString = "";
                string appendString = "";
                string setting = "";
                string dataPrependString = "";

                //Add word boundaries if necessary
                if (Regex.IsMatch(writtenForm, @"^\w"))
                {
                    prependString += keyPrependString;
                    dataPrependString += valuePrependString;
                }
                if (Regex.IsMatch(writtenForm, @"\w$"))
                {
                    appendString += keyAppendString;
                }

                //Ignore case setting
                setting += "i";
                //Replacement rule wiping
                dataForm = Regex.Replace(dataForm, @"\b(\w+)", processedMarkerCharacter + "$1");

                //Construct rule
                sb.AppendFormat(CultureInfo.InvariantCulture, "/{0}{1}{2}/{3} --> \"{4}{5}\"\n", prependString, writtenForm, appendString, setting, dataPrependString, dataForm);
            }

            //Rule wiping - done last so that it matches post replacement data
            sb.AppendFormat(CultureInfo.InvariantCulture, "/{0}/ --> \"\"\n", processedMarkerCharacter);

            return sb.ToString();
        }
        #endregion

        #region String Deserializer
        /// <summary>
        /// Generates the default ruleset header (i.e. no exception dictionaries)
        /// </summary>
        /// <returns>Ruleset header - default version</returns>
        private static Dictionary<string, string> GetDefaultHeader()
        {
            return new Dictionary<string, string> { ["language"] = "*", ["charset"] = "utf-8" };
        }

        /// <summary>
        /// Parses a rule set string into a distionary.
        /// </summary>
        /// <param name="rulesetString">The string to parse</param>
        /// <returns></returns>
        private static Dictionary<string, string> ParseRuleset(string rulesetString)
        {
            Dictionary<string, string> ruleset = new Dictionary<string, string>();
            Dictionary<string, string> header = new Dictionary<string, string>();

            bool parsingData = false;
            bool parsingHeader = false;

            //The documented format uses Line Feed and Carriage Return
            //However we allow LF only, too
            string[] lines = rulesetString.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];

                if (!string.IsNullOrWhiteSpace(line))
                {
                    if (line.Equals("[header]"))
                    {
                        parsingData = false;
                        parsingHeader = true;
                    }
                    else if (line.Equals("[data]"))
                    {
                        parsingData = true;
                        parsingHeader = false;
                    }
                    else if (parsingHeader)
                    {
                        string[] keyvaluepair = line.Split(headerSeparators, StringSplitOptions.None);
                        // A header line with more than one "=" is skipped.
                        if (keyvaluepair.Length == 2)
                        {
                            header.Add(keyvaluepair[0].Trim(), keyvaluepair[1].Trim());
                        }
                    }
                    else if (parsingData)
                    {
                        string[] keyvaluepair = line.Split(dataSeparators, StringSplitOptions.None);
                        // A data line that contains "-->" more than once is skipped.
                        if (keyvaluepair.Length == 2)
                        {
                            string key = keyvaluepair[0].Trim();

                            //Remove //key/I
                            int firstSlashIndex = key.IndexOf('/');
                            int lastSlashIndex = key.LastIndexOf('/');

                            int startIndex = firstSlashIndex + 1;
                            // Takes the text between the first and last "/". With only one slash,
                            // length is -1 and Substring throws.
                            int length = lastSlashIndex - firstSlashIndex - 1;

                            key = key.Substring(startIndex, length);

                            // The generated wipe-all rule is not a user rule, so it is not
                            // returned.
                            if (key.Equals(processedMarkerCharacter)) //Special handling for the 'wipe all words' rule
                            {
                                continue;
                            }

                            //Remomve KeyPrependString and KeyAppendString
                            if (key.StartsWith(keyPrependString, StringComparison.Ordinal))
                            {
                                key = key.Substring(keyPrependString.Length);
                            }
                            if (key.EndsWith(keyAppendString, StringComparison.Ordinal))
                            {
                                key = key.Substring(0, key.Length - keyAppendString.Length);
                            }

                            //Unwrap value from " and valuePrependString
                            string value = keyvaluepair[1].Trim();
                            // Strips the surrounding quotes, which assumes the value has at least
                            // two characters.
                            value = value.Substring(1, value.Length - 2);
                            if (value.StartsWith(valuePrependString, StringComparison.Ordinal))
                            {
                                value = value.Substring(valuePrependString.Length);
                            }

                            //Remove all wiping actions
                            value = value.Replace(processedMarkerCharacter, "");

                            //Input Unescaping
                            key = UnescapeInput(key);
                            value = UnescapeInput(value);

                            // A key repeated in the input throws an ArgumentException.
                            ruleset.Add(key, value);
                        }
                    }
                }
            }
            return ruleset;
        }
        #endregion

        #region Special Char Handling
        /// <summary>
        /// Generates an acceptable string where special chars are removed
        /// </summary>
        /// <param name="input">Raw user given input</param>
        /// <returns>Scrubbed ruleset format ready string</returns>
        public static string EscapeInput(string input)
        {
            // Order matters: "\\" is escaped first so that backslashes added by later mappings are
            // not doubled again.
            foreach (Tuple<string, string> mapping in specialCharEscaping)
            {
                if (!string.IsNullOrEmpty(mapping.Item1))

                { input = input.Replace(mapping.Item1, mapping.Item2); }
            }

            return input;
        }
        string IRuleSet.EscapeInput(string input)
        {
            return EscapeInput(input);
        }

        /// <summary>
        /// Scrubs an inpout ruleset key or value of escapted charaters.
        /// </summary>
        /// <param name="input">Input Ruleset Element</param>
        /// <returns>Cleaned Up Ruleset Element</returns>
        public static string UnescapeInput(string input)
        {
            // Runs in reverse order of EscapeInput so that backslash unescaping happens last. The
            // quote mapping has an empty Item2 and is skipped, so removed quotes are not restored.
            foreach (Tuple<string, string> mapping in specialCharEscaping.Reverse<Tuple<string, string>>())
            {
                if (!string.IsNullOrEmpty(mapping.Item2))
                { input = input.Replace(mapping.Item2, mapping.Item1); }
            }

            return input;
        }
        string IRuleSet.UnescapeInput(string input)
        {
            return UnescapeInput(input);
        }
        #endregion
    }
}
