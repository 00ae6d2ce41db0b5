/*
 * Enumerates five fixed strings held in one private static list, so every instance yields the same
 * strings in the listed order, and no member of this class adds or removes entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public class CpsPcrExcludedFeatures : IEnumerable<string>
    {
        public IEnumerator<string> GetEnumerator()
        {
            return _cpsPcrFeaturesExcludedStrings.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static readonly List<string> _cpsPcrFeaturesExcludedStrings = new List<string>
        {
            "CAP_MAX_ADV",
            "CAP_MAX_COMPRE_",
            "CFS_CAPACITYMAXCOMPREHENSIVE",
            "CFS_CAPACITYMAXADVANTAGE",
            "_DMR3_"
        };
    }
}
