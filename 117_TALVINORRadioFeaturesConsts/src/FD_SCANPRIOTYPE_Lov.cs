/*
 * Defines three named scan codes as string/nullable-int pairs, NONE 0, SINGLE 1 and DUAL 2, and
 * each key repeats its field name.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_SCANPRIOTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> SINGLE = new KeyValuePair<string, Int32?>("SINGLE", 1);
        public static readonly KeyValuePair<string, Int32?> DUAL = new KeyValuePair<string, Int32?>("DUAL", 2);
    }
}
