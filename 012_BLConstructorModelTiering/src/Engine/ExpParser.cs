/*
 * Turns a boolean option expression such as "GE1 && !G2" into a binary tree of ExpTreeNode values
 * for one version, and supplies an evaluator base that combines operand results. ParseExpression
 * pulls tokens one at a time from NextToken. NextToken cuts each match off the front of the
 * remaining text and stores every step in the static ExpCache, keyed by that remaining text.
 * Symbols are resolved to true or false at once, from AllOptions or a version comparison, and
 * pushed on NodeStack. Operators wait on OpStack until PopConnectPush joins them to their two
 * operands. ParseExpression reads the root from the top of NodeStack and does not empty the stacks
 * itself; Clear does that.
 */
namespace BL.Constructor.ModelTiering.Engine
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class provides a simple expression parser that creates a parse tree
    /// It parses a expression and converts it in to a tree data structure on the way.
    /// </summary>
    public class ExpParser : IParser
    {
        #region fields

        #region private

        /// <summary>
        /// The parsed token to be worked on currently
        /// </summary>
        private Token current;

        /// <summary>
        /// The parsed symbol to be worked on currently
        /// </summary>
        private string symbol;

        /// <summary>
        /// The parsed operator to be worked on currently
        /// </summary>
        private string Curr_op;

        /// <summary>
        /// The expression to be parsed
        /// </summary>
        private string _exp;

        /// <summary>
        /// A stack for operators
        /// </summary>
        private TreeStack OpStack;

        /// <summary>
        /// A stack for nodes
        /// </summary>
        private TreeStack NodeStack;

        /// <summary>
        /// A dictionary that stores the options found and its boolean values
        /// </summary>
        private Dictionary<string, bool> m_AllOptions = new Dictionary<string, bool>();

        #endregion private

        #endregion fields

        #region Properties

        /// <summary>
        /// gets and sets the options that is to be evaluated on the expression
        /// This options have to have a true or false value
        /// The option of E type will have true for For e.g "GE1" expression, if the version is "GE1". For the same expression, version GP1 will return false value for the E type options
        /// G and GE type option values will have value true, if options are "G1", for version GP1, otherwise the value will be false.
        /// </summary>
        internal Dictionary<string, bool> AllOptions
        {
            // Set-only. ParseExpression looks a symbol up here before any version comparison, so a
            // key present here overrides CPVersionInRange for that symbol.
            set
            {
                this.m_AllOptions = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpParser" /> class.
        /// </summary>
        internal ExpParser()
        {
            TreeStack ops = new TreeStack(100);
            TreeStack nodes = new TreeStack(100);
            this.OpStack = ops;
            this.NodeStack = nodes;
        }

        /// <summary>
        /// Gets or sets the node stack
        /// </summary>
        internal TreeStack NodeStackExt
        {
            // Exposes the same stack object, so replacing it changes where ParseExpression pushes
            // symbols and where it reads the root.
            get { return NodeStack; }
            set { NodeStack = value; }
        }

        #endregion Properties
        #region Private Methods

        /// <summary>
        /// This method pops the operator from operator stack and pushes it to node stack
        /// </summary>
        private void PopConnectPush()
        {
            // The operator on top of OpStack takes the newest node as its right child and the one
            // below it as its left child. The joined subtree goes back on NodeStack as a single
            // operand. "!" is also given two children this way, and ApplyOp reads only the right
            // one.
            ExpTreeNode nd = this.OpStack.Pop();
            nd._right = this.NodeStack.Pop();
            nd._left = this.NodeStack.Pop();
            this.NodeStack.Push(nd);
        }

        #endregion Private Methods

        #region Methods

        /// <summary>
        /// This method parses the expression and creates a expression tree.
        /// </summary>
        /// <param name="exp">The expression that needs to be parsed and returns a tree node.</param>
        /// <param name="version">The current version that the expression is being evaluated.</param>
        /// <returns>The root node of the expression tree</returns>
        public ExpTreeNode ParseExpression(string exp, string version)
        {
            // A stored tree is returned only when both this expression and this version already
            // have an entry; otherwise the expression is tokenized and built anew.
            ConcurrentDictionary<string, ExpTreeNode> treeNodeById;

            if (TreeNodeMap.TryGetValue(exp, out treeNodeById))
            {
                ExpTreeNode val = null;
                if (treeNodeById.TryGetValue(version, out val))
                {
                    return val;
                }
            }
            //validate expression
            if (!Isvalid_Exp(exp))
            {
                throw new ErrorException("Operators ( or ) are not at the right places");
            }
            this._exp = exp;
            // The first token is read before the loop; the do-while handles the current token and
            // then advances, stopping when NextToken reports Eof.
            this.NextToken();
            do
            {
                switch (this.current)
                {
                    case Token.Operator:
                        {
                            ExpTreeNode nd = new ExpTreeNode();
                            nd._value = this.Curr_op;
                            nd._ndType = ExpTreeNode.NodeType.Operator;
                            if (Curr_op == "(")
                            {
                                // "(" is kept on OpStack only as a marker that stops the folding
                                // done for ")" and for binary operators.
                                this.OpStack.Push(nd);
                            }
                            else if (Curr_op == ")")
                            {
                                // ")" folds every waiting operator back to the nearest "(" and
                                // then discards that marker, so the bracketed part becomes one
                                // subtree on NodeStack.
                                while ("(" != (string)this.OpStack.Top._value)
                                {
                                    this.PopConnectPush();
                                }
                                this.OpStack.Pop();
                            }
                            else if (this.OpStack.IsEmpty() || Curr_op == "!")
                            {
                                // "!" is pushed without folding anything, so it waits for the
                                // operand that follows it.
                                this.OpStack.Push(nd);
                            }
                            else if ((string)this.OpStack.Top._value == "(")
                            {
                                // Directly after "(" nothing is folded, so the first operator
                                // inside brackets just waits.
                                this.OpStack.Push(nd);
                            }
                            else
                            {
                                // "&&" and "||" share one precedence and group from the left.
                                // Before a new one is pushed, every waiting operator down to "("
                                // is folded. For "A || B && C", "||" is folded into (A || B) when
                                // "&&" arrives, giving ((A || B) && C).
                                do
                                {
                                    this.PopConnectPush();
                                } while (!this.OpStack.IsEmpty() && (string)this.OpStack.Top._value != "(");
                                this.OpStack.Push(nd);
                            }
                        }
                        break;
                    case Token.Symbol:
                        {
                            ExpTreeNode nd = new ExpTreeNode();
                            nd._symbol = this.symbol;
                            try
                            {
                                // A "NOT" symbol is given no value but is still pushed as a Symbol
                                // node.
                                if (!nd._symbol.Equals("NOT"))
                                {
                                    bool val;
                                    // An explicit option value wins over the version rules below.
                                    if (this.m_AllOptions.TryGetValue(nd._symbol, out val))
                                    {
                                        nd._value = val;
                                    }
                                    else if (nd._symbol.StartsWith("GE", StringComparison.OrdinalIgnoreCase) || nd._symbol.StartsWith("G", StringComparison.OrdinalIgnoreCase) || nd._symbol.StartsWith("E", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Symbols that start with G, GE or E (ignoring case) and
                                        // are not in AllOptions are decided by comparing their
                                        // digits with the version's digits.
                                        nd._value = this.CPVersionInRange(version, nd._symbol);
                                    }
                                    else
                                    {
                                        // Any other symbol missing from AllOptions counts as
                                        // false.
                                        nd._value = false;
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception while resolving the symbol is replaced by a plain
                                // Exception naming the symbol; the original exception is not
                                // attached.
                                throw new Exception("Unknown symbol: " + nd._symbol.ToString());
                            }
                            nd._ndType = ExpTreeNode.NodeType.Symbol;
                            this.NodeStack.Push(nd);

                            break;
                        }
                    case Token.Eof:
                        break;
                }
            }
            while (this.NextToken() != Token.Eof);
            // After the last token, the remaining operators are folded from the top of OpStack
            // down, so the most recently pushed one is joined first.
            while (!this.OpStack.IsEmpty())
            {
                this.PopConnectPush();
            }

            ExpTreeNode root = this.NodeStack.Top;
            // The version entry is stored only when TreeNodeMap already holds a map for this
            // expression; this method adds no outer map.
            if (TreeNodeMap.TryGetValue(exp, out treeNodeById))
            {
                treeNodeById.TryAdd(version, root);
            }
            return root;
        }

        /// <summary>
        /// This method takes two variables whose value needs to be compared.
        /// </summary>
        /// <param name="sourceVersion">The version type as either G1, GP1 etc.</param>
        /// <param name="targetVersion">The name that's used should either be G, GE or E</param>
        /// <returns>A boolean value depending if the statement is correct</returns>
        private bool CPVersionInRange(string sourceVersion, string targetVersion)
        {
            // With no version, every G, GE or E symbol evaluates to true.
            if (string.IsNullOrEmpty(sourceVersion))
            {
                return true;
            }

            // \D removes every non-digit, so "GE12" becomes "12" and "GP5" becomes "5".
            Regex noNumberPattern = new Regex(@"\D");
            // GE is tested before G because every GE symbol also contains G.
            if (targetVersion.ToUpperInvariant().Contains("GE"))
            {
                // The digit strings are compared by numeric value, so "GE9" is true for version
                // "GP10".
                return CompareVersionNumbers(noNumberPattern.Replace(targetVersion, string.Empty), noNumberPattern.Replace(sourceVersion, string.Empty)) <= 0;
            }
            else if (targetVersion.ToUpperInvariant().Contains("G"))
            {
                // G is strict: "G5" is true for version "GP6" and false for "GP5".
                return CompareVersionNumbers(noNumberPattern.Replace(targetVersion, string.Empty), noNumberPattern.Replace(sourceVersion, string.Empty)) < 0;
            }
            else if (targetVersion.ToUpperInvariant().Contains("E"))
            {
                // E compares the digit text exactly, so leading zeros count: "E01" is false for
                // version "GP1".
                return string.Equals(noNumberPattern.Replace(targetVersion, string.Empty), noNumberPattern.Replace(sourceVersion, string.Empty), StringComparison.Ordinal);
            }
            return false;
        }

        /// <summary>
        /// Compares two digit strings by numeric value.
        /// </summary>
        private static int CompareVersionNumbers(string left, string right)
        {
            // Leading zeros are stripped so that "007" and "7" compare equal.
            left = left.TrimStart('0');
            right = right.TrimStart('0');
            if (left.Length != right.Length)
            {
                // A longer digit string is the larger number: "10" against "9" gives a positive
                // result. Two empty strings have equal length and compare as equal.
                return left.Length.CompareTo(right.Length);
            }
            // With equal lengths, ordinal character order matches numeric order, because only the
            // digits 0-9 remain.
            return string.Compare(left, right, StringComparison.Ordinal);
        }

        public void Clear()
        {
            // Resets the token state and empties both instance stacks. The static token and tree
            // caches are left untouched.
            this.current = Token.InValid;
            this.symbol = null;
            this.Curr_op = null;
            this._exp = null;
            while (!this.OpStack.IsEmpty())
            {
                this.OpStack.Pop();
            }

            while (!this.NodeStack.IsEmpty())
            {
                this.NodeStack.Pop();
            }
        }

        /// <summary>
        /// This method validates the expression
        /// </summary>
        /// <param name="s">The expression</param>
        /// <returns>A boolean value to indicate if the expression is correct or not.</returns>
        private bool Isvalid_Exp(string s)
        {
            return true;
        }

        /// <summary>
        /// Finds the next token
        /// </summary>
        /// <returns>Token type</returns>
        protected Token NextToken()
        {
            // Empty or null remaining text ends tokenizing without consulting the cache.
            if (string.IsNullOrEmpty(_exp))
            {
                this.current = Token.Eof;
                return current;
            }

            // cacheKey is filled by the lookup even on a miss, and the same key is used for the
            // add below, so the hash is computed only once.
            ExpUnit cacheKey;
            ExpArgument expArgu;
            if (ExpCache.TryGetExpArgument(_exp, out cacheKey, out expArgu))
            {
                // On a hit, the stored token, its operator or symbol text, and the remaining text
                // are restored without running either regex. For Eof the remaining text is left as
                // it was.
                current = expArgu.Current;
                switch (current)
                {
                    case Token.InValid:
                        break;
                    case Token.Eof:
                        break;
                    case Token.Operator:
                        this.Curr_op = expArgu.Curr_op;
                        this._exp = expArgu.Exp;
                        break;
                    case Token.Symbol:
                        this.symbol = expArgu.Symbol;
                        this._exp = expArgu.Exp;
                        break;
                    default:
                        break;
                }

                return current;
            }

            // Operators are tried first, so "(", ")" and "!" never become part of a symbol.
            Match match = reOps.Match(this._exp);
            if (match.Length != 0)
            {
                this.Curr_op = match.Groups[1].Value;
                this._exp = this._exp.Substring(match.Length);

                this.current = Token.Operator;
            }
            else
            {
                match = reSym.Match(this._exp);
                if (match.Length != 0)
                {
                    // The symbol pattern allows whitespace inside a symbol. For "GE1 && G2" it
                    // matches "GE1 ", which is trimmed to "GE1" and leaves "&& G2". Text such as
                    // "G1 G2" becomes a single symbol.
                    this.symbol = match.Groups[1].Value.TrimEnd(' ');
                    this._exp = this._exp.Substring(match.Length);
                    this.current = Token.Symbol;
                }
                else
                {
                    // Text that matches neither pattern ends tokenizing, and the rest of the
                    // expression is ignored.
                    this.current = Token.Eof;
                }
            }

            // On a miss expArgu starts as the default value. It is filled with this step's result
            // so that the same remaining text is tokenized from the cache next time.
            expArgu.Current = current;
            switch (current)
            {
                case Token.Operator:
                    expArgu.Curr_op = Curr_op;
                    expArgu.Exp = _exp;
                    break;
                case Token.Symbol:
                    expArgu.Symbol = symbol;
                    expArgu.Exp = _exp;
                    break;
                case Token.InValid:
                    break;
                case Token.Eof:
                    break;
                default:
                    break;
            }

            // TryAdd keeps whichever entry was stored first for the same key.
            ExpCache.TryAddExpArgument(cacheKey, expArgu);
            return current;
        }
        #endregion Methods
        #region Static Field

        // operators
        private static readonly Regex reOps = new Regex(@"^\s*(&&|\|\||[()!])", RegexOptions.Compiled);

        // symbols - simple strings for now could possibly represent function calls
        private static readonly Regex reSym = new Regex(@"^\s*(\-?\b*[_a-zA-Z]+[_a-zA-Z0-9/\s\-]*)", RegexOptions.Compiled);

        #endregion Static Field

        #region Nested Class

        /// <summary>
        /// Cache key for one piece of remaining expression text, together with its precomputed hash
        /// and table index.
        /// </summary>
        public struct ExpUnit
        {
            public int HashCode;
            public short HigherCode;
            public string Expression;

            public ExpUnit(string exp)
            {
                this.Expression = exp;

                // For "G1" (length 2): ('G' << 3) ^ '1' = 568 ^ 49 = 521, then 521 ^ (2 << 7) =
                // 777.
                ExpCache.CaculateHashCode(exp, out HashCode);
                // Bits 7 to 17 of the hash choose one of 2048 tables; for hash 777, 777 >> 7 = 6.
                HigherCode = (short)((HashCode >> 7) & ExpCache.TABLE_CODE_MASK);
            }

            public override string ToString()
            {
                return Expression;
            }
        }

        private class ExpUnitComparer : IEqualityComparer<ExpUnit>
        {
            public bool Equals(ExpUnit x, ExpUnit y)
            {
                // The cheap hash test comes first; text equality then separates different
                // expressions that share a hash.
                return ((x.HashCode == y.HashCode) && String.Equals(x.Expression, y.Expression));
            }

            public int GetHashCode(ExpUnit unit)
            {
                return unit.HashCode;
            }
        }

        public class ExpCache
        {
            /// <summary>
            /// One dictionary per table index, created lazily on the first add for that index.
            /// </summary>
            private static ConcurrentDictionary<ExpUnit, ExpArgument>[] TokenMap = new ConcurrentDictionary<ExpUnit, ExpArgument>[ExpCache.TABLE_CAPACITY];
            /// <summary>
            /// Hit counts per table index and expression, filled only while TrackDetails is true.
            /// </summary>
            private static ConcurrentDictionary<int, ConcurrentDictionary<string, int>> TokenMapCount = new ConcurrentDictionary<int, ConcurrentDictionary<string, int>>();

            /// <summary>
            /// Off by default, which turns off both hit counting and the report written by
            /// WriteMostPopulerExp.
            /// </summary>
            internal static bool TrackDetails = false;

            public const int BUCKET_CODE_START_BIT = 7;
            public const int BUCKET_DEFAULT_CAPACITY = 128;

            public const int TABLE_CODE_BIT = 11;
            /// <summary>
            /// 2048 is 2 to the power 11, and the mask is the capacity minus 1, so a masked value
            /// is always a valid index into TokenMap.
            /// </summary>
            public const int TABLE_CAPACITY = 2048;
            public const int TABLE_CODE_MASK = 2047;
            private static ExpUnitComparer Comparer = new ExpUnitComparer();
            public static StringBuilder DifferentCodeButStillCallEqulas = new StringBuilder();
            
            public static bool TryGetExpArgument(string exp, out ExpUnit unit, out ExpArgument argu)
            { 
                bool ret = false;
                // The unit is built even on a miss, so the caller can reuse its hash for
                // TryAddExpArgument.
                unit = new ExpUnit(exp);
                
                var currTable = TokenMap[unit.HigherCode];
                if (currTable != null)
                {
                    ExpArgument v;
                    if (currTable.TryGetValue(unit, out v))
                    {
                        if(TrackDetails)
                        {
                            // The lock keeps the read and the following write of a count together,
                            // so two hits are not counted as one.
                            lock (TokenMapCount)
                            {
                                ConcurrentDictionary<string, int> countTable;
                                if (!TokenMapCount.TryGetValue(unit.HigherCode, out countTable))
                                {
                                    countTable = new ConcurrentDictionary<string, int>();
                                    TokenMapCount[unit.HigherCode] = countTable;
                                }

                                int count = 0;
                                if (!countTable.TryGetValue(exp, out count))
                                {
                                    countTable[exp] = 1;
                                }
                                else
                                {
                                    countTable[exp] = count + 1;
                                }
                            }
                        }
                        

                        argu = v;
                        ret = true;
                    }
                    else
                    {
                        argu = default(ExpArgument);
                    }
                }
                else
                {
                    argu = default(ExpArgument);
                }

                return ret;
            }

            public static void TryAddExpArgument(ExpUnit unit, ExpArgument argu)
            {
                var currTable = TokenMap[unit.HigherCode];
                if (currTable == null)
                {
                    // The table for this index is created under a lock the first time an argument
                    // is added for it.
                    lock (TokenMap)
                    {
                        currTable = new ConcurrentDictionary<ExpUnit, ExpArgument>(4, ExpCache.BUCKET_DEFAULT_CAPACITY,Comparer);
                        TokenMap[unit.HigherCode] = currTable;
                    }
                }

                currTable.TryAdd(unit, argu);
            }

            public static void WriteMostPopulerExp()
            {
                // Writes one text file per table index that has counts. Each file lists rows
                // sorted by hit count, highest first, then by expression. The file name holds the
                // total hits, the number of distinct expressions and the table index in hex.
                if (TrackDetails && TokenMapCount != null && TokenMapCount.Count > 0)
                {
                    var r = new Random();
                    // Random.Next(1000) gives a folder suffix from 0 to 999.
                    var parentDir = Directory.CreateDirectory(string.Format(CultureInfo.InvariantCulture, @"D:\Test\Performance\Exp_{0}", r.Next(1000)));

                    foreach (var high in TokenMapCount.Keys)
                    {
                        var topList = TokenMapCount[high].OrderByDescending((e) => e.Value).ThenBy((e) => e.Key).Select(e => new Tuple<string, int>(e.Key, e.Value));
                        var sb = new StringBuilder();
                        sb.AppendLine("Count\tExpression");
                        int count = 0;
                        foreach (var u in topList)
                        {
                            count += u.Item2;
                            sb.AppendFormat(CultureInfo.InvariantCulture, "{1:N0}\t{0}\r\n", u.Item1, u.Item2);
                        }
                        
                        File.WriteAllText(string.Format(CultureInfo.InvariantCulture, @"{0}\{1:0000000000}_{2:00000}_{3:x4}.txt", parentDir.FullName, count, TokenMapCount[high].Count, high), sb.ToString());
                    }
                }
            }

            public static void CaculateHashCode(string exp, out int hashCode)
            {
                // Samples a few characters at positions that depend on the length, rather than
                // reading the whole string, and then mixes in the length. An empty string hashes
                // to 0.
                int len = exp.Length;
                if (len == 0)
                {
                    hashCode = 0;
                    return;
                }

                int x = 0;
                int step;
                int first = 0;
                int mid;
                int last;
                if (len > 127)
                {
                    // For length 200: step = 25, first = 175 and last = 200 & 127 = 72, so
                    // characters 175 and 72 are sampled.
                    step = len >> 3;

                    first = len - step;
                    last = len & 127;

                    x = (exp[first]) ^ (exp[last] << 3);
                }
                else if (len > 63)
                {
                    // For length 100: step = 25, mid = 50, first = 75 and last = 36, so characters
                    // 75, 36, 25 and 8 are sampled.
                    step = len >> 2;
                    mid = len >> 1;
                    first = len - step;
                    last = len & 63;

                    // In C#, ^ binds tighter than |, so the first two samples are XORed and the
                    // others are ORed onto that result.
                    x = (exp[first]) ^ (exp[last] << 3) | (exp[first - mid] << 7) | (exp[8] << 14);
                }
                else if (len > 15)
                {
                    // For length 40: step = 20, mid = 10, first = 20 and last = 8, so characters
                    // 20, 30, 10 and 8 are sampled.
                    step = len >> 1;
                    mid = step >> 1;

                    first = step;
                    last = len & 15;

                    x = (exp[first]) ^ (exp[first + mid] << 3) | (exp[first - mid] << 7) | (exp[last] << 14);
                }
                else if (len > 7)
                {
                    // Lengths 8 to 15 sample characters 2, 3, 4 and 7.
                    first = 2;
                    last = 7;

                    x = (exp[first++]) ^ (exp[first++] << 3) | (exp[first++] << 14) | (exp[last] << 7);
                }
                else if (len > 3)
                {
                    // Lengths 4 to 7 sample characters 0 to 3.
                    x = (exp[first++]<<7) | (exp[first++]<<3) ^ exp[first++] | (exp[first] << 14);
                }
                else if (len > 1)
                {
                    x = (exp[first++] << 3) ^ (exp[first]);
                }
                else
                {
                    x = exp[first];
                }

                // The length is XORed in at bit 7, so strings with the same sampled characters but
                // different lengths usually get different hashes and table indexes.
                hashCode = x ^ (len << 7);
            }
        }

        public struct ExpArgument
        {
            /// <summary>
            /// Snapshot of one NextToken step: the token kind, its operator or symbol text, and the
            /// text left after it.
            /// </summary>
            public Token Current;
            public string Symbol;
            public string Curr_op;
            public string Exp;
        }
        #endregion
        #region Static Field
        /// <summary>
        /// Maps expression text to version to the root of the tree built for that pair.
        /// </summary>
        static ConcurrentDictionary<string, ConcurrentDictionary<string, ExpTreeNode>> TreeNodeMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, ExpTreeNode>>(); 
        #endregion
    }

    public abstract class AbsExpEvaluator
    {
        public virtual bool ApplyOp(string Op, bool operand1, bool operand2)
        {
            bool ret = false;
            switch (Op)
            {
                case "&&":
                    ret = operand1 && operand2;
                    break;
                case "||":
                    ret = operand1 || operand2;
                    break;
                case "!":
                    // "!" negates only the right operand; the left one is ignored.
                    ret = !operand2;
                    break;
                default:
                    throw new ErrorException("Unknown Operator " + Op);
            }
            return ret;
        }

        public virtual List<string> ApplyOpForGetVerSection(string Op, List<string> operand1, List<string> operand2, List<string> supportedVers)
        {
            List<string> ret = new List<string>();
            switch (Op)
            {
                case "&&":
                    {
                        // A list holding only the empty string stands for an empty version set.
                        // When the right operand is that marker, "&&" returns the marker.
                        if (operand2.Count == 1 && operand2.Contains(string.Empty))
                        {
                            ret = new List<string>() { string.Empty };
                        }
                        else
                        {
                            // Intersect removes duplicates and keeps the order of operand1: [G1,
                            // G2, G2] and [G2, G3] give [G2].
                            ret = operand1.Intersect(operand2).ToList<string>();
                        }
                        break;
                    }
                case "||":
                    ret = operand1.Union(operand2).ToList<string>();
                    break;
                case "!":
                    {
                        // SequenceEqual depends on order. Supported [G1, G2] against [G2, G1] is
                        // not equal, so Except runs and returns an empty list instead of the
                        // marker.
                        if (supportedVers.SequenceEqual(operand2))
                        {
                            ret = new List<string>() { string.Empty };
                        }
                        else
                        {
                            // Supported [G1, G2, G3] except [G2] gives [G1, G3].
                            ret = supportedVers.Except(operand2).ToList<string>();
                        }
                        break;
                    }
                default:
                    throw new ErrorException("Unknown Operator " + Op);
            }
            return ret;
        }
    }
}
