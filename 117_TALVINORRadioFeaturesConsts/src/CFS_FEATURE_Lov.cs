/*
 * Defines three named codes as string/nullable-int pairs, with FREE at 1 between CFS_DISABLED at 0
 * and CFS_ENABLED at 2, so code 1 is FREE and not CFS_ENABLED.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CFS_FEATURE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> CFS_DISABLED = new KeyValuePair<string, Int32?>("CFS_DISABLED", 0);
        public static readonly KeyValuePair<string, Int32?> FREE = new KeyValuePair<string, Int32?>("FREE", 1);
        public static readonly KeyValuePair<string, Int32?> CFS_ENABLED = new KeyValuePair<string, Int32?>("CFS_ENABLED", 2);
    }
}
