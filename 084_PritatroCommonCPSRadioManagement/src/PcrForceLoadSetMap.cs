/*
 * Adds the PCR entries to the force-load map. The constructor replaces the inherited category
 * table with a single ForceLoadSetTypeInfo. That entry ties the Zone category and its ZoneItems
 * set, through the ZP_PERSIT field, to ConventionalPersonality, with its flag arguments given
 * positionally.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System.Collections.Generic;

    internal class PcrForceLoadSetMap : ForceLoadSetMap
    {
        public PcrForceLoadSetMap()
        {
            this.forceloadSetCategoryTable = new List<ForceLoadSetTypeInfo>()
                                                 {
                                                     new ForceLoadSetTypeInfo(
                                                         "Zone",
                                                         "ZoneItems",
                                                         "ZP_PERSIT",
                                                         "ConventionalPersonality",
                                                         false,
                                                         null,
                                                         true,
                                                         false,
                                                         true)
                                                 };
        }
    }
}
