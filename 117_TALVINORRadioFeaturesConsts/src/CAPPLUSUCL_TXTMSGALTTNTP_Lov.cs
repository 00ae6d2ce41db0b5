/*
 * Maps two alert modes to codes, MOMENTARY as 0 and REPETITIVE as 1, each keyed by its own field
 * name.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class CAPPLUSUCL_TXTMSGALTTNTP_Lov
    {
        public static readonly KeyValuePair<string, int?> MOMENTARY = new KeyValuePair<string, int?>("MOMENTARY",  0);
        public static readonly KeyValuePair<string, int?> REPETITIVE = new KeyValuePair<string, int?>("REPETITIVE",  1);
    }
}
