using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    /// <summary>
    /// Class that handles TTS Ruleset files
    /// </summary>
    internal class TtsRuleSet : IRuleSet
    {
        private static readonly string[] headerSeparators = new string[] { "=" };
        private static readonly string[] dataSeparators = new string[] { "-->" };

        /// <summary>
        /// Size and count limits of the compiled ruleset storage.
        /// </summary>
        internal const uint TTSRULESET_BLOCK_SIZE = 974;
        internal const uint TTSRULESET_MAX_BLOCKS = 68;
        /// <summary>
        /// Private-use character put before every word of a generated value so later rules skip
        /// words already replaced.
        /// </summary>
        private static readonly string processedMarkerCharacter = "\uE001";
        /// <summary>
        /// Key prefix matches a word not already preceded by the marker, and captures the preceding
        /// character, or start of line, as group 1.
        /// </summary>
        private static readonly string keyPrependString = "([^" + processedMarkerCharacter + "]|^)\\b";
        /// <summary>
        /// Puts the character captured by the key prefix back in front of the replacement.
        /// </summary>
        private static readonly string valuePrependString = "$1";
        private static readonly string keyAppendString = "\\b";
        // https://docs.microsoft.com/en-us/previous-versions/windows/embedded/ee414181(v=winembedded.71)?redirectedfrom=MSDN#character-escapes 
        private static readonly List<Tuple<string, string>> specialCharEscaping = new List<Tuple<string, string> >()
        {
            new Tuple<string, string>( @"\", @"\\" ),
            new Tuple<string, string>( @"/", @"\/" ),
            new Tuple<string, string>( @"^", @"\^" ),
            new Tuple<string, string>( @"$", @"\$" ),
            new Tuple<string, string>( @".", @"\." ), // note doesn't match newlines
            new Tuple<string, string>( @"|", @"\|" ),
            new Tuple<string, string>( @"?", @"\?" ),
            new Tuple<string, string>( @"*", @"\*" ),
            new Tuple<string, string>( @"+", @"\+" ),
            new Tuple<string, string>( @"(", @"\(" ),
            new Tuple<string, string>( @")", @"\)" ),
            new Tuple<string, string>( @"[", @"\[" ), // only part of [] (range of characters), no }
            new Tuple<string, string>( @"{", @"\{" ), // only part of {n} (repetition number), no }
            new Tuple<string, string>( @"""", @"" )   // Can't be escaped using \"
        };

        private readonly Dictionary<string, string> rules;
        private readonly Dictionary<string, string> headers;

        /// <summary>
        /// Creates a new instance of the <see cref="TtsRuleSet"/> class using the given rulesetString
        /// </summary>
        /// <param name="rulesetString">string of a ruleset file in TTS format</param>
        public TtsRuleSet(string rulesetString) : this()
        {
            foreach(var pair in ParseRuleset(rulesetString))
            {
                // Duplicate keys in the parsed input throw here.
                rules.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TtsRuleSet"/> class using the given rules
        /// </summary>
        /// <param name="rulesetRules">Ruleset given as a <see cref="Dictionary{TKey, TValue}"/></param>
        public TtsRuleSet(Dictionary<string, string> rulesetRules) : this()
        {
            foreach (var pair in rulesetRules)
            {
                rules.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TtsRuleSet"/> class.
        /// </summary>
        public TtsRuleSet()
        {
            rules = new Dictionary<string, string>();
            headers = GetDefaultHeader();
        }

        /// <summary>
        /// Generate a ruleset string representing this ruleset, 
        /// which can then be written to a ruleset file.
        /// Any non-word edges are preserved,
        /// by all words will have word edges around them.
        /// </summary>
        /// <see href="https://docs.microsoft.com/en-us/previous-versions/windows/embedded/ee414181(v%3Dwinembedded.71)">TTS Ruleset specification</see>
        /// <returns>string of ruleset file contents representing this ruleset</returns>
        string IRuleSet.GenerateRulesetString()
        {
            // Header and data sections are separated by a blank line.
            return GenerateHeaderString() + "\r\n" + GenerateDataString();
        }

        /// <summary>
        /// Set a rule in this ruleset.
        /// </summary>
        /// <param name="key">The key to set the pronunciation for.
        /// Must not be blank, and escape special characters with <see cref="IRuleSet.UnescapeInput(string)"/> on words</param>
        /// <param name="pronunciation">The rule to set the pronunciation to.
        /// Escape special characters with <see cref="IRuleSet.UnescapeInput(string)"/> on words</param>
        void IRuleSet.SetRule(string key, string pronunciation)
        {
            if (!string.IsNullOrWhiteSpace(key))
            {
                if (!rules.ContainsKey(key))
                {
                    // Adding then assigning is the same as a plain indexer set; a blank key is
                    // ignored without error.
                    rules.Add(key, "");
                }
                rules[key] = pronunciation;
            }
        }

        void IRuleSet.DeleteRule(string key)
        {
            rules.Remove(key);
        }

        /// <summary>
        /// Get the pronunciation value for the given key
        /// </summary>
        /// <param name="key">The word to get the pronunciation of</param>
        /// <returns>the pronunciation value for the key, or null</returns>
        string IRuleSet.GetRuleValue(string key)
        {
            rules.TryGetValue(key, out var value);
            return value;
        }

        Dictionary<string, string> IRuleSet.GetRules()
        {
            // Returns a copy, so callers cannot change the ruleset through it.
            return new Dictionary<string, string>(rules);
        }

        private string GenerateHeaderString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("[header]");
            foreach (var headerKVP in headers)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}\n", headerKVP.Key, headerKVP.Value);
            }
            return sb.ToString();
        }

        private string GenerateDataString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("[data]");
            foreach (var ruleKVP in rules)
            {
                string key = EscapeInput(ruleKVP.Key);
                string value = EscapeInput(ruleKVP.Value);

                var prependKey = "";
                var appendKey = "";
                var mode = "";
                var prependValue = "";

                // Word-boundary guards are added only on edges that are word characters, so a key
                // like "(a" keeps its non-word start unguarded.
                if (Regex.IsMatch(key, @"^\w"))
                {
                    prependKey += keyPrependString;
                    prependValue += valuePrependString;
                }
                if (Regex.IsMatch(key, @"\w$"))
                {
                    appendKey += keyAppendString;
                }
                mode += "i"; // ignore case mode

                // Example: value "big dog" becomes marker+"big " marker+"dog", so the trailing
                // rule can strip the markers after all rules have run.
                value = Regex.Replace(value, @"\b(\w+)", processedMarkerCharacter + "$1"); // surround all words around word boundaries

                sb.AppendFormat(CultureInfo.InvariantCulture, "/{0}{1}{2}/{3} --> \"{4}{5}\"\n", prependKey, key, appendKey, mode, prependValue, value);

            }
            // Final rule deletes every marker left in the text, so it must stay after all other
            // rules.
            sb.AppendFormat(CultureInfo.InvariantCulture, "/{0}/ --> \"\"\n", processedMarkerCharacter);
            return sb.ToString();
        }

        private static Dictionary<string, string> GetDefaultHeader()
        {
            return new Dictionary<string, string>() { { "language", "*" }, { "charset", "utf-8" } };
        }

        private static Dictionary<string, string> ParseRuleset(string rulesetString)
        {
            var rules = new Dictionary<string, string>();
            var headers = new Dictionary<string, string>();
            var inData = false;
            var inHeader = false;
            // Tokenize data into key, value pairs
            var rulesetLines = rulesetString.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in rulesetLines)
            {
                var processed = PrepareParseRuleset(ref inData, ref inHeader, line);
                if (!processed)
                {
                    continue;
                }
                else
                {
                    if (inHeader)
                    {
                        // A header line with more than one "=" is ignored.
                        var parsedHeader = line.Split(headerSeparators, StringSplitOptions.None);
                        if (parsedHeader.Length == 2)
                        {
                            headers.Add(parsedHeader[0].Trim(), parsedHeader[1].Trim());
                        }
                    }
                    else if (inData)
                    {
                        // Lines with no "-->" or more than one are skipped.
                        var data = line.Split(dataSeparators, StringSplitOptions.None);
                        if (data.Length != 2)
                        {
                            continue;
                        }

                        var fullKey = data[0].Trim();
                        var firstSlash = fullKey.IndexOf('/');
                        var lastSlash = fullKey.LastIndexOf('/');
                        var keyStart = firstSlash + 1;
                        var keyLength = lastSlash - firstSlash - 1;
                        // Takes the text between the first and last slash, so the trailing mode
                        // letters after the last slash are dropped; a line without two slashes
                        // throws.
                        var key = fullKey.Substring(keyStart, keyLength);

                        // The marker-removal rule written by GenerateDataString is not read back
                        // as a user rule.
                        if (!key.Equals(processedMarkerCharacter))
                        {
                            ParseRulesetData(rules, data, key);
                        }

                    }
                }
            }

            return rules;
        }

        private static bool PrepareParseRuleset(ref bool inData, ref bool inHeader, string curLine)
        {
            if (string.IsNullOrWhiteSpace(curLine))
            {
                return false;
            }
            else if (curLine.Equals("[header]"))
            {
                inData = false;
                inHeader = true;
                return false;
            }
            else if (curLine.Equals("[data]"))
            {
                inData = true;
                inHeader = false;
                return false;
            }
            return true;
        }

        private static void ParseRulesetData(Dictionary<string, string> ruleData, string[] data, string key)
        {
            if (key.StartsWith(keyPrependString, StringComparison.Ordinal))
            {
                key = key.Substring(keyPrependString.Length);
            }
            if (key.EndsWith(keyAppendString, StringComparison.Ordinal))
            {
                key = key.Substring(0, key.Length - keyAppendString.Length);
            }

            var value = data[1].Trim();
            // Assumes the value is wrapped in quotes; fewer than two characters throws.
            value = value.Substring(1, value.Length - 2);// remove first and last " character
            if (value.StartsWith(valuePrependString, StringComparison.Ordinal))
            {
                value = value.Substring(valuePrependString.Length);
            }
            // Removing the markers restores the value as it was before generation.
            value = value.Replace(processedMarkerCharacter, ""); // remove the processed character

            key = UnescapeInput(key); // unescape the full key
            value = UnescapeInput(value);

            ruleData.Add(key, value);
        }

        /// <summary>
        /// Escapes the given input so it's safe to use in a ruleset, for the ruleset keys.
        /// The <c>"</c> character is replaced with an empty string, when it really shouldn't be.
        /// </summary>
        /// <param name="input">input to escape</param>
        /// <returns>escaped input</returns>
        public static string EscapeInput(string input)
        {
            foreach (var tuple in specialCharEscaping)
            {
                // Entries are applied in list order, so the backslash is escaped first and later
                // escapes are not doubled.
                if (!string.IsNullOrEmpty(tuple.Item1))
                {
                    input = input.Replace(tuple.Item1, tuple.Item2);
                }
            }

            return input;
        }

        string IRuleSet.EscapeInput(string input)
        {
            return EscapeInput(input);
        }

        /// <summary>
        /// Reverses the escaping done by <see cref="EscapeInput(string)"/> on the given input
        /// </summary>
        /// <param name="input">input to unescape</param>
        /// <returns>unescaped input</returns>
        public static string UnescapeInput(string input)
        {
            // Reverse order undoes the escaping so the backslash is restored last; entries with
            // empty escapes, such as the quote, cannot be restored.
            foreach (var tuple in Enumerable.Reverse(specialCharEscaping))
            {
                if (!string.IsNullOrEmpty(tuple.Item2))
                {
                    input = input.Replace(tuple.Item2, tuple.Item1);
                }
            }

            return input;
        }

        string IRuleSet.UnescapeInput(string input)
        {
            return UnescapeInput(input);
        }
    }
}
