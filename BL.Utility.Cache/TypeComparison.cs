using System;
using System.Collections.Generic;

namespace BL.Utility.Cache
{
    /// <summary>
    /// Compares a list value (a channel or call type key) with one key or with a set of keys.
    /// </summary>
    public static class TypeComparison
    {
        public static bool Equals(string type, string expectedType)
        {
            return string.Equals(type, expectedType, StringComparison.Ordinal);
        }

        public static bool Matches(string type, HashSet<string> applicableTypes)
        {
            return type != null && applicableTypes.Contains(type);
        }
    }
}
