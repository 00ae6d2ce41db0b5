/*
 * Sentinel pairs, both holding "NULL" and -1; the choice lookups below return ChoiceNotFound's key
 * or value when nothing matches.
 */
using System.Collections.Generic;

namespace BL.Core.Interface
{
    public static partial class BlElementsConst
    {
        public static readonly KeyValuePair<string, int> NoValidSelection = new KeyValuePair<string, int>("NULL", -1);
        public static readonly KeyValuePair<string, int> ChoiceNotFound = new KeyValuePair<string, int>("NULL", -1);
    }
}
