/*
 * Holds query conditions keyed by property name in two maps, one giving a comparator string and
 * the other a list of value strings for each key.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects
{
    public class QueryTO
    {
        /// <summary>
        /// Both maps start empty rather than null, so a caller can add entries at once.
        /// </summary>
        public QueryTO()
        {
            PropertyComparators = new Dictionary<string, string>();
            PropertyValues = new Dictionary<string, List<string>>();
        }
        public Dictionary<string, string> PropertyComparators { get; set; }

        public Dictionary<string, List<string>> PropertyValues { get; set; }
    }
}
