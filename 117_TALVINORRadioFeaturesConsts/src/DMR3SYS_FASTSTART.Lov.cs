/*
 * Fast start settings as name/number pairs, with DISABLED at 0 and the two enabled scopes,
 * system-wide and site-wide, at 1 and 2.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_FASTSTART_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("DISABLED", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SYSTEM_WIDE = new System.Collections.Generic.KeyValuePair<string, int?>("SYSTEM_WIDE", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> SITE_WIDE = new System.Collections.Generic.KeyValuePair<string, int?>("SITE_WIDE", 2);
    }
}
