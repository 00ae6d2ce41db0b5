namespace TALVINOR.RadioFeatures.Constraints
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Small helpers the constraint classes call on values: the Paradise product line, ordinal
    /// string comparison, text as an IP address, a node as the field type it is (null when it is
    /// another), and a list value as a one-item array.
    /// </summary>
    public static class ConstraintsUtility
    {
        /// <summary>
        /// The product families of the Paradise line: every member whose name names Paradise.
        /// </summary>
        private static readonly HashSet<ProductFamily> ParadiseFamilies = new HashSet<ProductFamily>(
            Enum.GetNames(typeof(ProductFamily))
                .Where(name => name.IndexOf("paradise", StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(name => (ProductFamily)Enum.Parse(typeof(ProductFamily), name)));

        /// <summary>
        /// Whether the product line is one of the Paradise family.
        /// </summary>
        public static bool IsParadiseFamilyDerivative(this ProductFamily productLine)
        {
            return ParadiseFamilies.Contains(productLine);
        }

        public static bool EqualsOrdinal(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.Ordinal);
        }

        public static bool NotEqualsOrdinal(this string value, string other)
        {
            return !string.Equals(value, other, StringComparison.Ordinal);
        }

        /// <summary>
        /// The address the text gives, or null when it is no IP address.
        /// </summary>
        public static IPAddress Convert2IPAddress(string text)
        {
            return IPAddress.TryParse(text, out IPAddress address) ? address : null;
        }

        public static T As<T>(this INode node) where T : class, INode
        {
            return node as T;
        }

        public static IListField AsListField(this INode node) => node as IListField;

        public static IBoolField AsBoolField(this INode node) => node as IBoolField;

        public static IIntegerField AsIntegerField(this INode node) => node as IIntegerField;

        public static IDecimalField AsDecimalField(this INode node) => node as IDecimalField;

        public static IRefField AsRefField(this INode node) => node as IRefField;

        public static KeyValuePair<string, int?>[] AsArray(this KeyValuePair<string, int?> item)
        {
            return new[] { item };
        }

        /// <summary>
        /// The node seen through its path interface, to find fields and top-level sets from it.
        /// </summary>
        public static INodePath GetPath(this INode node)
        {
            return node;
        }

        /// <summary>
        /// Score above which two names count as confusable, on Clarity's [0,100] scale. No file
        /// shows the value the product used.
        /// </summary>
        private const ulong ConfusabilityThreshold = 50;

        /// <summary>
        /// The names (other than one occurrence of value itself) that 040's speech confusability
        /// engine scores as too similar to value. The engine has one language model, so language
        /// selects nothing; without the native engine this throws, which callers report.
        /// </summary>
        public static List<string> CalculateConfusability(string value, List<string> names, string language)
        {
            var others = new List<string>(names);
            others.Remove(value);
            using (var clarity = new ConfusabilityBridge.Clarity())
            {
                return others.Where(name => clarity.compare(value, name) > ConfusabilityThreshold).ToList();
            }
        }
    }
}
