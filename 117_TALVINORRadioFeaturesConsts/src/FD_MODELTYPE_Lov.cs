/*
 * Defines three tier codes whose values don't follow tier order: MIDTIER is 0, LOWTIER 1 and
 * HIGHTIER 2, so comparing values does not rank the tiers.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_MODELTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> MIDTIER = new KeyValuePair<string, Int32?>("MIDTIER", 0);
        public static readonly KeyValuePair<string, Int32?> LOWTIER = new KeyValuePair<string, Int32?>("LOWTIER", 1);
        public static readonly KeyValuePair<string, Int32?> HIGHTIER = new KeyValuePair<string, Int32?>("HIGHTIER", 2);
    }
}
