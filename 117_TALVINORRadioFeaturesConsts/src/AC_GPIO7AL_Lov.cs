/*
 * Holds a setting's two levels as static readonly pairs, LOW with 0 and HIGH with 1, each key
 * identical to its field name.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AC_GPIO7AL_Lov
    {
        public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
        public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
    }
}
