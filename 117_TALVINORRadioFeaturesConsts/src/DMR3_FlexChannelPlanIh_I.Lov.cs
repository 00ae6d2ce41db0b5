/*
 * A single entry, NONE with Value 0, for the flexible channel plan item list.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
