/*
 * Gives a setting's two allowed values as static readonly pairs, INPUT with 0 and OUTPUT with 1,
 * each key matching its field.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class AC_GPIO3_Lov
    {
        public static readonly KeyValuePair<string, int?> INPUT = new KeyValuePair<string, int?>("INPUT", 0);
        public static readonly KeyValuePair<string, int?> OUTPUT = new KeyValuePair<string, int?>("OUTPUT", 1);
    }
}
