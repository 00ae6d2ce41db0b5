/*
 * Maps two connection names to the codes 0 and 1; zero, the default for an int, reads as USB.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class CAPPLUSUCL_CONNECTTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> USB = new KeyValuePair<string, int?>("USB",  0);
        public static readonly KeyValuePair<string, int?> BLUETOOTH = new KeyValuePair<string, int?>("BLUETOOTH",  1);
    }
}
