/*
 * One fixed entry pairs the string key NONE, equal to its field name, with integer code 0.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_RDINHIBITPERSIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
