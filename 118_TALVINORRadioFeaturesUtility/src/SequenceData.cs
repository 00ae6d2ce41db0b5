/*
 * Parses a tone sequence string into ordered tokens and renders them either as normalized display
 * text or as a list of numeric values. It can also turn such a value list back into display text.
 * The Sequence setter normalizes the input. TranslateSequence then splits it into two-character
 * variables such as T1 and single-character constants, each keyed by its position, and merges both
 * sorted lists, passing every token and group bracket to a callback. The callback appends to
 * formattedSequence or adds a table value to cpVal, and AllowedCount caps how many tokens are
 * passed on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Utility
{
    internal class SequenceData
    {
        private string sequence;
        private string formattedSequence;
        /// <summary>
        /// Holds the values given to the list constructor until CPVal is read, which rebuilds it
        /// from Sequence.
        /// </summary>
        private List<uint> cpVal;
        /// <summary>
        /// The maximum number of tokens emitted; brackets are never counted.
        /// </summary>
        private int allowedCount;
        /// <summary>
        /// Each maps an input position to its token, and the sorted keys give input order when the
        /// two lists are merged.
        /// </summary>
        private SortedDictionary<int, string> Variables;
        private SortedDictionary<int, string> Constants;
        /// <summary>
        /// Inside brackets, A1 to A8 are also variables. Outside brackets, "A1" is instead read as
        /// the constants A and 1.
        /// </summary>
        private readonly string VarPatternInBracketFull = "(T[1-2])|(U[1-8])|(S[1-3])|(A[1-8])";
        /// <summary>
        /// A letter followed by a digit that the full pattern rejected, such as T9 or U0, is masked
        /// so that its digit is not read as a constant.
        /// </summary>
        private readonly string VarPatternInBracketInvalid = "(T[0-9])|(U[0-9])|(S[0-9])|(A[0-9])";
        private readonly string VarPatternOutBracketFull = "(T[1-2])|(U[1-8])|(S[1-3])";
        private readonly string VarPatternOutBracketInvalid = "(T[0-9])|(U[0-9])|(S[0-9])";
        private readonly string ConPattern = "[0-9A-FG]";

        internal string Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = CvtChoice2String(value);
            }
        }

        internal string FormattedSequence
        {
            get
            {
                // Each read reparses Sequence from scratch, so the result always follows the
                // current Sequence.
                formattedSequence = string.Empty;
                TranslateSequence(SetFormattedSequence);
                return formattedSequence;
            }
        }

        internal List<uint> CPVal
        {
            get
            {
                // On an object built from a value list, Sequence is still null before GetGuiValue
                // runs, so reading this first replaces the given values with an empty list.
                cpVal = new List<uint>();
                TranslateSequence(SetCPVal);
                return cpVal;
            }
        }

        internal int AllowedCount
        {
            get
            {
                // GetAllowedCount returns this same field, so a count of zero or less stays as it
                // is. A fieldMaxLength below 6 gives 0, and no token is emitted.
                if (allowedCount <= 0)
                {
                    allowedCount = GetAllowedCount();
                }
                return allowedCount;
            }
        }

        /// <summary>
        /// Holds the characters or ranges allowed after U, which RefreshVariablePattern splices
        /// into a character class; empty keeps U1 to U8.
        /// </summary>
        internal string AvailRadioID { get; set; } = string.Empty;
        /// <summary>
        /// These are the working patterns, reset from the Full patterns by Initialize and
        /// RefreshVariablePattern.
        /// </summary>
        private string VarPatternInBracket { get; set; }
        private string VarPatternOutBracket { get; set; }

        /// <summary>
        /// Constants 0 to F map to 0 to 15, and T, U, A and S start at 16, 32, 48 and 64, with G at
        /// 80. Every value is unique, so the reverse lookup in GetGuiValue finds at most one key.
        /// </summary>
        internal Dictionary<string, uint> SequenceFieldCpValueCollection { get; } = new Dictionary<string, uint>()
        {
             { "0", 0  },
             { "1", 1  },
             { "2", 2  },
             { "3", 3  },
             { "4", 4  },
             { "5", 5  },
             { "6", 6  },
             { "7", 7  },
             { "8", 8  },
             { "9", 9  },
             { "A", 10 },
             { "B", 11 },
             { "C", 12 },
             { "D", 13 },
             { "E", 14 },
             { "F", 15 },
             { "T1", 16 },
             { "T2", 17 },
             { "U1", 32 },
             { "U2", 33 },
             { "U3", 34 },
             { "U4", 35 },
             { "U5", 36 },
             { "U6", 37 },
             { "U7", 38 },
             { "U8", 39 },
             { "A1", 48 },
             { "A2", 49 },
             { "A3", 50 },
             { "A4", 51 },
             { "A5", 52 },
             { "A6", 53 },
             { "A7", 54 },
             { "A8", 55 },
             { "S1", 64 },
             { "S2", 65 },
             { "S3", 66 },
             { "G", 80 }
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fieldMaxLength"></param>
        /// <param name="sequence"></param>
        /// <param name="availableRadioIDs"></param>
        internal SequenceData(int fieldMaxLength, string sequence, string availableRadioIDs)
        {
            // Integer division, so a fieldMaxLength of 50 allows 8 tokens. sequence must not be
            // null because ToUpper is called on it directly, and uppercasing lets input such as t1
            // or id3 match the uppercase patterns.
            this.allowedCount = fieldMaxLength / 6;
            this.Sequence = sequence.ToUpper(CultureInfo.InvariantCulture);
            this.AvailRadioID = availableRadioIDs;
            this.Initialize();
        }
        internal SequenceData(int fieldMaxLength, string sequence, string strRegxInBracketFull, string strRegxOutBracketFull, string availableRadioIDs)
        {
            this.allowedCount = fieldMaxLength / 6;
            this.Sequence = sequence.ToUpper(CultureInfo.InvariantCulture);
            // The custom patterns must be set before Initialize copies them into the working
            // patterns. RefreshVariablePattern restricts U only where the pattern holds the
            // literal (U[1-8]).
            this.VarPatternInBracketFull = strRegxInBracketFull;
            this.VarPatternOutBracketFull = strRegxOutBracketFull;
            this.AvailRadioID = availableRadioIDs;
            this.Initialize();
        }
        internal SequenceData(int fieldMaxLength, string sequence)
        {
            this.allowedCount = fieldMaxLength / 6;
            this.Sequence = sequence.ToUpper(CultureInfo.InvariantCulture);
            this.Initialize();
        }
        internal SequenceData(int fieldMaxLength, List<uint> cpValue, string availableRadioIDs)
        {
            this.allowedCount = fieldMaxLength / 6;
            // Sequence stays null here and is only set by GetGuiValue. cpValue must not be null,
            // because GetGuiValue calls Any on it.
            this.cpVal = cpValue;
            this.AvailRadioID = availableRadioIDs;
            this.Initialize();
        }

        /// <summary>
        /// Initializes the Declarations.
        /// </summary>
        private void Initialize()
        {
            this.Variables = new SortedDictionary<int, string>();
            this.Constants = new SortedDictionary<int, string>();
            this.VarPatternInBracket = VarPatternInBracketFull;
            this.VarPatternOutBracket = VarPatternOutBracketFull;
        }

        /// <summary>
        /// GetGUIValue
        /// </summary>
        /// <returns></returns>
        internal string GetGuiValue()
        {
            if (!this.cpVal.Any())
            {
                return string.Empty;
            }

            StringBuilder result = new StringBuilder();
            foreach (uint tone in cpVal)
            {
                // An unknown value yields the default pair, whose Key is null, so that value is
                // skipped.
                string setChoice = SequenceFieldCpValueCollection.FirstOrDefault(d => d.Value == tone).Key;
                if (!string.IsNullOrEmpty(setChoice))
                {
                    // Every token gets its own brackets so that codes such as A1, which are
                    // variables only inside brackets, keep their meaning. The values 1 and 16 give
                    // "(1)(T1)", which renders as "1(T1)" because constants are emitted without
                    // brackets.
                    result.Append("(" + setChoice + ")");
                }
            }
            // The restricted radio ID pattern applies here, so with AvailRadioID "1-4" the value
            // 39, read as U8, is dropped from the result.
            Sequence = result.ToString();
            return FormattedSequence;
        }

        /// <summary>
        /// Converts IDs in source text into their digits. (e.g. "ID1" => "1")
        /// </summary>
        /// <param name="text">Text to be converted. The ID should be written in upper case.</param>
        private string CvtChoice2String(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // Eliminate ENDOFSTR first.
            text = text.Replace("ENDOFSTR", string.Empty);

            if (string.IsNullOrEmpty(text))
                return string.Empty;

            string converted = text;
            // For example, "ID3ID5" becomes "35". Each match is replaced everywhere at once, so a
            // repeated match finds nothing left to replace.
            string idDigitPattern = @"ID([0-9])", digitOnlyReplacement = @"$1";
            const RegexOptions RegexParameter = RegexOptions.Singleline;
            Regex idDigitRegex = new Regex(idDigitPattern, RegexParameter);
            foreach (Match md in idDigitRegex.Matches(text))
            {
                converted = converted.Replace(md.Value, md.Result(digitOnlyReplacement));
            }

            return converted;
        }

        /// <summary>
        /// callback function to get the formatted sequence
        /// </summary>
        /// <param name="tone"></param>
        /// <returns></returns>
        private bool SetFormattedSequence(string tone)
        {
            // Returns whether the token counts toward AllowedCount. An empty token returns false
            // and appends nothing; brackets return true, but callers ignore that result for them.
            bool success = false;
            const string Left = "(";
            const string Right = ")";

            if (string.IsNullOrEmpty(tone))
            {
                return success;
            }

            switch (tone)
            {
                case Left:
                    {
                        try
                        {
                            success = true;
                        }
                        catch { return success; }
                        break;
                    }
                case Right:
                    {
                        // An opening bracket directly followed by the closing one is removed
                        // rather than closed, so a group with no tokens leaves no trace.
                        if (formattedSequence.EndsWith(Left, StringComparison.Ordinal))
                        {
                            formattedSequence = formattedSequence.Substring(0, formattedSequence.Length - 1);
                            tone = string.Empty;
                        }
                        success = true;
                        break;
                    }
                default:
                    {
                        try
                        {
                            success = true;
                        }
                        catch { return success; }
                        break;
                    }
            }

            formattedSequence += tone;
            return success;
        }

        /// <summary>
        /// callback function to CP list
        /// </summary>
        /// <param name="tone">The CP value</param>
        /// <returns></returns>
        private bool SetCPVal(string tone)
        {
            // Brackets carry no value and are skipped. Because this always returns true, every
            // token counts toward AllowedCount.
            if (!tone.Equals("(", StringComparison.OrdinalIgnoreCase)
                && !tone.Equals(")", StringComparison.OrdinalIgnoreCase))
            {
                this.cpVal.Add(GetCPVal(tone));
            }

            return true;
        }

        /// <summary>
        /// get the CP value
        /// </summary>
        /// <param name="tone"></param>
        /// <returns></returns>
        private uint GetCPVal(string tone)
        {
            // The table value is passed through a string into a byte; no table value exceeds 80,
            // so it fits. A token missing from the table gets the default pair, and its value 0 is
            // returned.
            return byte.Parse(SequenceFieldCpValueCollection.FirstOrDefault(d => d.Key == tone).Value.ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Set result depending on Extracted Sequence Item and its priority
        /// </summary>
        /// <param name="handler">handler of set result</param>
        private void TranslateSequence(SetResultDelegate handler)
        {
            // With no sequence nothing is emitted, so FormattedSequence stays empty and CPVal
            // stays an empty list.
            if (handler == null || string.IsNullOrEmpty(this.Sequence))
            {
                return;
            }

            // Extraction masks only this local copy, so this.Sequence stays intact for later
            // reads. The clears stop a repeated read from mixing in earlier tokens.
            string sequence = this.Sequence;
            this.Variables.Clear();
            this.Constants.Clear();
            this.RefreshVariablePattern();
            //Result depending on extraction of characters in the Sequence delimited by parenthesis ()
            this.ExtractContentInBracket(ref sequence);
            //Result depending on extraction of remaining characters in the Sequence
            this.AddTone(ref sequence, 0, false);

            // The keys of a SortedDictionary copy out in ascending order, so both arrays list
            // positions in input order.
            int[] varIndexes = new int[this.Variables.Count];
            this.Variables.Keys.CopyTo(varIndexes, 0);
            int[] conIndexes = new int[this.Constants.Count];
            this.Constants.Keys.CopyTo(conIndexes, 0);
            int curPosVar, curPosCon, cnt;
            curPosVar = curPosCon = cnt = 0;
            // Each pass emits one bracketed run of the variables before the next constant, then
            // the constants before the next variable. No position is in both lists, so each pass
            // advances an index. Example: "12T1T2" with a cap of 8 gives "12(T1T2)", or the values
            // 1, 2, 16 and 17.
            while (cnt < this.AllowedCount && (curPosVar < varIndexes.Length || curPosCon < conIndexes.Length))
            {
                this.AddVariableTone(handler, varIndexes, conIndexes, ref curPosVar, curPosCon, ref cnt);
                this.AddConstantTone(handler, varIndexes, conIndexes, curPosVar, ref curPosCon, ref cnt);
            }
        }

        /// <summary>
        /// Analyze Sequence and adds CP value
        /// </summary>
        /// <param name="handler">The handler of Add CP value or Formatted Sequence</param>
        /// <param name="varIndexes">List of Variable Indexes</param>
        /// <param name="conIndexes">List of Constants Indexes</param>
        /// <param name="i">index</param>
        /// <param name="j">index</param>
        /// <param name="cnt">count</param>
        private void AddVariableTone(SetResultDelegate handler, int[] varIndexes, int[] conIndexes, ref int i, int j, ref int cnt)
        {
            //Analysis of the settings from the variables < priority = high >
            if (i >= varIndexes.Length)
            {
                return;
            }

            // When no constants are left, all remaining variables go out as one bracketed group.
            if (j >= conIndexes.Length)
            {
                AddVariableToneFirstPart(handler, varIndexes, ref i, ref cnt);
                return;
            }

            // If the next constant comes first, nothing is emitted here, and AddConstantTone
            // handles it in the same pass.
            if (varIndexes[i] < conIndexes[j])
            {
                AddVariableToneSecondPart(handler, varIndexes, conIndexes, ref i, j, ref cnt);
            }
        }

        private void AddVariableToneFirstPart(SetResultDelegate handler, int[] varIndexes, ref int i, ref int cnt)
        {
            // Bracket results are ignored; only tokens the handler accepts increment cnt, but i
            // advances either way.
            handler("(");
            while (cnt < this.AllowedCount && i < varIndexes.Length)
            {
                if (handler(this.Variables[varIndexes[i]]))
                {
                    cnt++;
                }
                i++;
            }
            handler(")");
        }
        private void AddVariableToneSecondPart(SetResultDelegate handler, int[] varIndexes, int[] conIndexes, ref int i, int j, ref int cnt)
        {
            handler("(");
            // Stops at the cap, at the end, or at the first variable positioned after the next
            // constant.
            while (cnt < this.AllowedCount && i < varIndexes.Length && varIndexes[i] < conIndexes[j])
            {
                if (handler(this.Variables[varIndexes[i]]))
                {
                    cnt++;
                }
                i++;
            }
            handler(")");
        }

        /// <summary>
        /// Analyze sequences and its constant added CP value
        /// </summary>
        /// <param name="handler">The handler of Add CP value or Formatted Sequence</param>
        /// <param name="varIndexes">List of Variable Indexes</param>
        /// <param name="conIndexes">List of Constants Indexes</param>
        /// <param name="i">index</param>
        /// <param name="j">index</param>
        /// <param name="cnt">count</param>
        private void AddConstantTone(SetResultDelegate handler, int[] varIndexes, int[] conIndexes, int i, ref int j, ref int cnt)
        {
            //Analysis of the settings from the consts < priority = low >
            if (j >= conIndexes.Length)
            {
                return;
            }

            // When no variables are left, the remaining constants are emitted without brackets up
            // to the cap.
            if (i >= varIndexes.Length)
            {
                AddConstantToneFirstPart(handler, conIndexes, ref j, ref cnt);
                return;
            }

            // Mirrors the variable case: only the constants positioned before the next variable
            // are emitted now.
            if (varIndexes[i] > conIndexes[j])
            {
                AddConstantToneSecondPart(handler, varIndexes, conIndexes, i, ref j, ref cnt);
            }
        }

        private void AddConstantToneFirstPart(SetResultDelegate handler, int[] conIndexes, ref int j, ref int cnt)
        {
            while (cnt < this.AllowedCount && j < conIndexes.Length)
            {
                if (handler(this.Constants[conIndexes[j]]))
                {
                    cnt++;
                }
                j++;
            }
        }
        private void AddConstantToneSecondPart(SetResultDelegate handler, int[] varIndexes, int[] conIndexes, int i, ref int j, ref int cnt)
        {
            while (cnt < this.AllowedCount && j < conIndexes.Length && varIndexes[i] > conIndexes[j])
            {
                if (handler(this.Constants[conIndexes[j]]))
                {
                    cnt++;
                }
                j++;
            }
        }

        /// <summary>
        /// extract all Radio IDs, Variables and Constants, and store variables and constants
        /// </summary>
        /// <param name="text">[I/O]The source text</param>
        /// <param name="orgStartIndex">index of</param>
        /// <param name="inBracket">bool value to determine style: in bracket or not</param>
        private void AddTone(ref string text, int orgStartIndex, bool inBracket)
        {
            if (string.IsNullOrEmpty(text))
                return;

            string varPattern = string.Empty;
            string varInvalidPattern = string.Empty;
            if (inBracket)
            {
                varPattern = this.VarPatternInBracket;
                varInvalidPattern = this.VarPatternInBracketInvalid;
            }
            else
            {
                varPattern = this.VarPatternOutBracket;
                varInvalidPattern = this.VarPatternOutBracketInvalid;
            }

            // extract variables
            Regex regEx = new Regex(varPattern, RegexOptions.Singleline);
            Match mtch = regEx.Match(text);
            while (mtch.Success)
            {
                // Adding orgStartIndex gives the position in the full sequence. A bracket group is
                // passed with its opening bracket included, so its offsets line up as well.
                int originalIndex = mtch.Index;
                int orgIndex = orgStartIndex + originalIndex;
                if (!this.Variables.ContainsKey(orgIndex))
                {
                    this.Variables.Add(orgIndex, mtch.Value);
                }

                // Invalidate tone positions that have already extracted in order not to double extination.
                text = text.Substring(0, originalIndex) + "*".PadRight(mtch.Length, '*') + text.Substring(originalIndex + mtch.Length);

                // Rescans from the start each time. Masking with asterisks of the same length
                // keeps indexes stable and stops those characters from matching again.
                mtch = regEx.Match(text);
            }

            // extract invalid variables
            regEx = new Regex(varInvalidPattern, RegexOptions.Singleline);
            foreach (Match invalidMatch in regEx.Matches(text))
            {
                // Masking invalid codes with dashes drops them entirely, digits included, so with
                // AvailRadioID "1-4" the code U6 vanishes.
                text = text.Replace(invalidMatch.Value, "-".PadRight(invalidMatch.Length, '-'));
            }

            // extract constants
            regEx = new Regex(this.ConPattern, RegexOptions.Singleline);
            // Constants come from what remains, so masked characters, brackets and letters outside
            // 0-9, A-F and G are ignored.
            foreach (Match constantMatch in regEx.Matches(text))
            {
                int index = orgStartIndex + constantMatch.Index;
                if (!this.Constants.ContainsKey(index))
                {
                    this.Constants.Add(index, constantMatch.Value);
                }
            }
        }

        /// <summary>
        /// extract contents in bracket, and store as variables / constants
        /// </summary>
        /// <param name="text">[I/O]The source text</param>
        private void ExtractContentInBracket(ref string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            // Empty pairs are masked first because a group needs at least one character inside;
            // masking with the same length keeps positions aligned.
            text = text.Replace("()", "##");

            // Matches an innermost group with content, so in "(1(2))" the first match is "(2)".
            Regex regEx = new Regex(@"\(([^\(\)]+?)\)", RegexOptions.Singleline);
            string orgText = string.Empty;
            bool bracketExist = false;
            Match mtch = regEx.Match(text);

            while (mtch.Success)
            {
                orgText = mtch.Value;
                bracketExist = true;
                this.AddTone(ref orgText, mtch.Index, true);
                // Masking the whole group with '#' leaves the enclosing group free of brackets.
                // The rescan then matches it, so "(1(2))" next becomes "(1###)", and the constant
                // 1 is read at position 1.
                text = text.Substring(0, mtch.Index) + "#".PadRight(mtch.Length, '#') + text.Substring(mtch.Index + mtch.Length);
                mtch = regEx.Match(text);
            }

            if (bracketExist)
            {
                // This pass rescans the masked text and stops once it finds no group. An unmatched
                // bracket is left to the outside pass, which ignores it.
                this.ExtractContentInBracket(ref text); // recursive call
            }
        }

        /// <summary>
        /// check available radio id to refresh pattern present in the source text
        /// </summary>
        private void RefreshVariablePattern()
        {
            // The patterns are rebuilt from the Full patterns on every call, so restrictions never
            // accumulate; an empty AvailRadioID keeps the patterns Initialize set.
            if (!string.IsNullOrEmpty(this.AvailRadioID))
            {
                string availableRadioIds = this.AvailRadioID;
                // For example, "1-4" gives (U[1-4]) and "135" gives (U[135]).
                string radioId = string.IsNullOrEmpty(availableRadioIds) ? string.Empty : "(U[" + availableRadioIds + "])";
                this.VarPatternInBracket = VarPatternInBracketFull.Replace("(U[1-8])", radioId).Replace("||", "|");
                this.VarPatternOutBracket = VarPatternOutBracketFull.Replace("(U[1-8])", radioId).Replace("||", "|");
            }
        }

        /// <summary>
        /// returns the allowed count
        /// </summary>
        /// <returns></returns>
        private int GetAllowedCount()
        {
            return this.allowedCount;
        }

        private delegate bool SetResultDelegate(string tone);

        internal enum VariableTypes
        {
            Address = 0,
            Status = 1,
            RadioID = 2,
            SingalTone = 3,
            GroupTone = 4,
            RepeatTone = 5
        }
    }
}
