using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// Evaluates model tiering conditions such as "(A_PORTABLE) $$ (GE12 &amp;&amp; !OPT1)": " $$ "
    /// joins the parts of a setting's condition and means and; "DEFAULT" and an empty condition
    /// always hold. Symbols take their value from the option map, version symbols (G, GE, E) from
    /// the version (see ExpParser). Operators have no precedence and group from the left, so
    /// conditions bracket what belongs together; "!" negates what follows it.
    /// </summary>
    public class ExpEvaluator : AbsExpEvaluator
    {
        private const string DefaultSymbol = "DEFAULT";
        private const string NotPlaceholder = "NOT";
        private const int MaxAliasDepth = 10;
        private static readonly ExpEvaluator Instance = new ExpEvaluator();
        private static readonly Regex Separators = new Regex(@"&&|\|\||\$\$|[()!]", RegexOptions.Compiled);

        public static bool Evaluate(string expression, Dictionary<string, bool> allOptions, string version)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return true;
            }

            // The parser reduces "!" with two operands: "NOT" stands on its left as a placeholder.
            var parser = new ExpParser { AllOptions = allOptions };
            var root = parser.ParseExpression(expression.Replace("$$", "&&").Replace("!", NotPlaceholder + " !"), version);
            return Instance.EvaluateNode(root);
        }

        /// <summary>
        /// The symbols of a condition in order, without operators and brackets.
        /// </summary>
        public static List<string> GetSymbols(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return new List<string>();
            }

            return Separators.Split(expression).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>
        /// The supported versions for which a version condition holds; alias symbols are replaced
        /// by their expanded conditions first.
        /// </summary>
        public static IReadOnlyList<int> EvaluateAvailableVerRange(string verCondition, List<int> supportedVersions, Dictionary<string, string> expandAlias)
        {
            var condition = verCondition ?? string.Empty;
            // Aliases may name aliases: expanded again while any is left, at most MaxAliasDepth times.
            for (int depth = 0; expandAlias != null && depth < MaxAliasDepth; depth++)
            {
                var aliases = GetSymbols(condition).Distinct().Where(expandAlias.ContainsKey).ToList();
                if (!aliases.Any())
                {
                    break;
                }

                foreach (var symbol in aliases)
                {
                    condition = Regex.Replace(condition, @"\b" + Regex.Escape(symbol) + @"\b", "(" + expandAlias[symbol].Replace("$", "$$") + ")");
                }
            }

            var noOptions = new Dictionary<string, bool>();
            return supportedVersions.Where(v => Evaluate(condition, noOptions, v.ToString(System.Globalization.CultureInfo.InvariantCulture))).ToList();
        }

        private bool EvaluateNode(ExpTreeNode node)
        {
            if (node == null)
            {
                return false;
            }

            if (node._ndType == ExpTreeNode.NodeType.Symbol)
            {
                if (node._symbol == DefaultSymbol)
                {
                    return true;
                }

                return node._value is bool value && value;
            }

            return ApplyOp((string)node._value, EvaluateNode(node._left), EvaluateNode(node._right));
        }
    }
}
