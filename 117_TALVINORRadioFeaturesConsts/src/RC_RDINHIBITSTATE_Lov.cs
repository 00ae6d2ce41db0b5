/*
 * Two fixed entries pair the string keys FALSE and TRUE with integer codes 0 and 1. The keys are
 * plain strings, not booleans.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_RDINHIBITSTATE_Lov
    {
        public static readonly KeyValuePair<string, int?> FALSE = new KeyValuePair<string, int?>("FALSE", 0);
        public static readonly KeyValuePair<string, int?> TRUE = new KeyValuePair<string, int?>("TRUE", 1);
    }
}
