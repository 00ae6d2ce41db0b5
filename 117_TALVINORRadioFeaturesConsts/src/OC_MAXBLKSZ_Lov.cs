/*
 * Maps three block size keys to index codes rather than to sizes. ID256 stores 0, ID512 stores 1
 * and ID1024 stores 2, so a stored 2 means 1024.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class OC_MAXBLKSZ_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ID256 = new System.Collections.Generic.KeyValuePair<string,int?>("ID256", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ID512 = new System.Collections.Generic.KeyValuePair<string, int?>("ID512", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ID1024 = new System.Collections.Generic.KeyValuePair<string, int?>("ID1024", 2);
    }
}
