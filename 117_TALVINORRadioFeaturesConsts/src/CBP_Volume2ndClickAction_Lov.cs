/*
 * Holds the two second-click action choices with the fixed codes 135 and 253; these are not list
 * positions, so store and compare the value itself.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// 2nd Click Action
    /// </summary>
    [Serializable()]
    public static class CBP_VOLUME2NDCLICKACTION_Lov
    {
        public static readonly KeyValuePair<string, int?> UNASSIGNED = new KeyValuePair<string, int?>("UNASSIGNED", 135);
        public static readonly KeyValuePair<string, int?> VOLUME_BOOST = new KeyValuePair<string, int?>("VOLUME_BOOST", 253);
    }
}
