namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Small helpers shared by the configuration editor's fields and archive readers.
    /// </summary>
    internal static class ToolsUtility
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Returns the buffer without its trailing bytes of the given value, e.g. the zero bytes
        /// left after the decrypted data in a buffer sized for the encrypted data.
        /// </summary>
        public static byte[] byteCut(byte[] buffer, byte cutValue)
        {
            int length = buffer.Length;
            while (length > 0 && buffer[length - 1] == cutValue)
            {
                length--;
            }

            var result = new byte[length];
            Buffer.BlockCopy(buffer, 0, result, 0, length);
            return result;
        }

        /// <summary>
        /// Natural order: runs of digits compare by their value, so "Ch2" sorts before "Ch10".
        /// A null string sorts first.
        /// </summary>
        public static int CompareAlphanum(string s1, string s2)
        {
            if (s1 == null || s2 == null)
            {
                return s1 == null ? (s2 == null ? 0 : -1) : 1;
            }

            int i = 0, j = 0;
            while (i < s1.Length && j < s2.Length)
            {
                if (char.IsDigit(s1[i]) && char.IsDigit(s2[j]))
                {
                    int si = i, sj = j;
                    while (i < s1.Length && char.IsDigit(s1[i])) i++;
                    while (j < s2.Length && char.IsDigit(s2[j])) j++;
                    string n1 = s1.Substring(si, i - si).TrimStart('0'), n2 = s2.Substring(sj, j - sj).TrimStart('0');
                    int result = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                    if (result != 0) return result;
                }
                else
                {
                    int result = s1[i].CompareTo(s2[j]);
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }

            return (s1.Length - i).CompareTo(s2.Length - j);
        }

        /// <summary>
        /// True when both arrays are null, or hold the same strings in the same order.
        /// </summary>
        public static bool CompareStringArray(string[] array1, string[] array2)
        {
            if (array1 == null || array2 == null)
            {
                return array1 == array2;
            }

            if (array1.Length != array2.Length)
            {
                return false;
            }

            for (int i = 0; i < array1.Length; i++)
            {
                if (!string.Equals(array1[i], array2[i], StringComparison.Ordinal))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool EqualsOrdinal(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the dictionary already holds any of the keys.
        /// </summary>
        public static bool ContainsKeys<TKey, TValue>(IDictionary<TKey, TValue> dictionary, IEnumerable<TKey> keys)
        {
            foreach (var key in keys)
            {
                if (dictionary.ContainsKey(key))
                {
                    return true;
                }
            }

            return false;
        }

        public static void AddRange<TKey, TValue>(IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items)
            {
                dictionary.Add(item.Key, item.Value);
            }
        }
    }
}
