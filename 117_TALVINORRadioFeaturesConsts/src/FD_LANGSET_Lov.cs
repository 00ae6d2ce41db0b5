/*
 * Defines three named codes as string/nullable-int pairs, NONE 0, GROUP1 1 and GROUP2 2, so each
 * group's value equals the number in its name.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_LANGSET_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> GROUP1 = new KeyValuePair<string, Int32?>("GROUP1", 1);
        public static readonly KeyValuePair<string, Int32?> GROUP2 = new KeyValuePair<string, Int32?>("GROUP2", 2);
    }
}
