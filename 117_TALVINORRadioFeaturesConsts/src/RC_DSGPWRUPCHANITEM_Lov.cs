/*
 * A single fixed entry pairs the string key LASTSELECTEDCHANNEL, equal to its field name, with
 * integer code 0.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_DSGPWRUPCHANITEM_Lov
    {
        public static readonly KeyValuePair<string, int?> LASTSELECTEDCHANNEL = new KeyValuePair<string, int?>("LASTSELECTEDCHANNEL", 0);
    }
}
