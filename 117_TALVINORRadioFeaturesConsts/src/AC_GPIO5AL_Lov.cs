/*
 * Holds two named level codes as read-only KeyValuePair constants, LOW mapped to 0 and HIGH to 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{

    [Serializable]
    public static class AC_GPIO5AL_Lov
    {
        public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
        public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
    }
}
