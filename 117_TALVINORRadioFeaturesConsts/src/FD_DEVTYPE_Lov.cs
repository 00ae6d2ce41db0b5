/*
 * Defines five named device-type codes as string/nullable-int pairs, MALTA 0, PARADISE 1, MATRIX
 * 2, BANDIT 3 and ULT 4, in declaration order; the values run without gaps, so any code above 4
 * matches no entry here.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_DEVTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> MALTA = new KeyValuePair<string, Int32?>("MALTA", 0);
        public static readonly KeyValuePair<string, Int32?> PARADISE = new KeyValuePair<string, Int32?>("PARADISE", 1);
        public static readonly KeyValuePair<string, Int32?> MATRIX = new KeyValuePair<string, Int32?>("MATRIX", 2);
        public static readonly KeyValuePair<string, Int32?> BANDIT = new KeyValuePair<string, Int32?>("BANDIT", 3);
        public static readonly KeyValuePair<string, Int32?> ULT = new KeyValuePair<string, Int32?>("ULT", 4);
    }
}
