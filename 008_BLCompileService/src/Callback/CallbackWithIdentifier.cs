/*
 * Holds the candidate values for one field or name, each stored under a CallbackIdentifier. Adding
 * a key that overlaps any existing key throws, so the stored keys never overlap one another.
 * Lookups walk the keys in the comparer's order and return the first one that matches the request.
 * A second lookup also accepts a requested baseline version.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service.Callback
{
    class CallbackWithIdentifier<T> where T : class
    {
        /// <summary>
        /// The comparer fixes the iteration order, and that order decides which candidate
        /// GetCallback returns first.
        /// </summary>
        private readonly SortedDictionary<CallbackIdentifier, T> _dictConverterMap = new SortedDictionary<CallbackIdentifier, T>(new CallbackIdentifierComparer());

        private string FieldName { get; }

        public CallbackWithIdentifier(string fldName)
        {
            FieldName = fldName;
        }

        internal void AddCallback(CallbackIdentifier pf, T cnvr)
        {
            // Each existing key is checked against the new one with IsOverlapped. Any overlap
            // throws ArgumentOutOfRangeException before the map changes.
            if (!_dictConverterMap.Keys.ToList().TrueForAll(s => !s.IsOverlapped(pf)))
                throw new ArgumentOutOfRangeException("pf",
                    string.Format(CultureInfo.InvariantCulture, "overlapped product family for : {0} - {1}", pf, cnvr));
            _dictConverterMap[pf] = cnvr;
        }

        internal T GetCallback(CallbackIdentifier cbID)
        {
            foreach (var dictItem in _dictConverterMap)
            {
                // The first matching key wins. With no match the result is null.
                if (dictItem.Key.IsMatched(cbID))
                    return dictItem.Value;
            }

            return default(T);
        }

        internal KeyValuePair<CallbackIdentifier, T>? GetCallbackWithIdentifier(CallbackIdentifier cbID)
        {
            //Used for checking whether a baseline version CP could be matched by current callback.
            foreach (var dictItem in _dictConverterMap)
            {
                if (dictItem.Key.IsMatched_CheckBaseline(cbID))
                    return dictItem;
            }

            // Returns a null nullable when no key matches, so callers can tell "no match" apart
            // from a stored null.
            return default(KeyValuePair<CallbackIdentifier, T>?);
        }

    }
}
