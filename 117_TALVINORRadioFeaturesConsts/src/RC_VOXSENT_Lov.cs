/*
 * Six fixed entries pair string keys equal to their field names with nullable integer codes,
 * VOXLEVEL1 to VOXLEVEL6 at 1 to 6. No entry has code 0, so the lowest code is 1, and each code
 * equals the number at the end of its key.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_VOXSENT_Lov
    {
        public static readonly KeyValuePair<string, int?> VOXLEVEL1 = new KeyValuePair<string, int?>("VOXLEVEL1", 1);
        public static readonly KeyValuePair<string, int?> VOXLEVEL2 = new KeyValuePair<string, int?>("VOXLEVEL2", 2);
        public static readonly KeyValuePair<string, int?> VOXLEVEL3 = new KeyValuePair<string, int?>("VOXLEVEL3", 3);
        public static readonly KeyValuePair<string, int?> VOXLEVEL4 = new KeyValuePair<string, int?>("VOXLEVEL4", 4);
        public static readonly KeyValuePair<string, int?> VOXLEVEL5 = new KeyValuePair<string, int?>("VOXLEVEL5", 5);
        public static readonly KeyValuePair<string, int?> VOXLEVEL6 = new KeyValuePair<string, int?>("VOXLEVEL6", 6);
    }
}
