/*
 * Adds a Dictionary lookup that returns the stored value for a key, or the type's default (null,
 * 0, false) when the key is absent, without throwing.
 */
namespace Pritatro.CommonCPS.RadioManagement
{
    using System.Collections.Generic;

    public static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(
            this Dictionary<TKey, TValue> dictionary,
            TKey key)
        {
            TValue entry;
            if (!dictionary.TryGetValue(key, out entry))
            {
                return default(TValue);
            }

            return entry;
        }
    }
}
