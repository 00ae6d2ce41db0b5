/*
 * Defines three named radio-type codes as string/nullable-int pairs, MOBILE 0, PORTABLE 1 and
 * REPEATER 2, each key repeating its field name.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_RADTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> MOBILE = new KeyValuePair<string, Int32?>("MOBILE", 0);
        public static readonly KeyValuePair<string, Int32?> PORTABLE = new KeyValuePair<string, Int32?>("PORTABLE", 1);
        public static readonly KeyValuePair<string, Int32?> REPEATER = new KeyValuePair<string, Int32?>("REPEATER", 2);
    }
}
